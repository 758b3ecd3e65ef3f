/*
 * Parses CSV text into a column-by-row string grid and reads cells by data-row number and field
 * name. The first line supplies the field names. GetString returns null on any miss, and the typed
 * getters turn null or empty cells into 0.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.Linq;

public class CSVData {
	
	/// <summary>
	/// Indexed [column, row]. Row 0 holds the header, so the first data row is 1.
	/// </summary>
	private string[,] grid;
	private Dictionary<string, int> rowFirstNames;
	private static string[] separator = new string[]{"\r\n", "\n"};
	/// <summary>
	/// This is the line count minus the header. A trailing line break leaves an empty last piece
	/// that still counts.
	/// </summary>
	private int lineCount;
	
	public CSVData(string csvText) {
		SetData(csvText);
	}
	public int LineCount{
		get{
			return lineCount;
		}
	}
	public string GetString(int index, string fieldName) {
		// Index 0 is the header and is rejected. An unknown field, an index past the grid, or a
		// grid never built from null text throws inside the try and yields null.
		if(index>=1){
			try {
				int i = rowFirstNames[fieldName];
				return grid[i, index];
			} catch {
				return null;
			}
		}else{
			return null;
		}
	}

	public short GetInt16(int index, string fieldName){
		string temp = GetString(index, fieldName);
		if(temp == null || temp.Length<=0) return 0;
		return Convert.ToInt16(temp);
	}
	public int GetInt32(int index, string fieldName){
		string temp = GetString(index, fieldName);
		if(temp == null || temp.Length<=0) return 0;
		return Convert.ToInt32(temp);
	}
	public uint GetUInt32(int index, string fieldName){
		string temp = GetString(index, fieldName);
		if(temp == null || temp.Length<=0) return 0;
		return Convert.ToUInt32(temp);
	}
	public long GetInt64(int index, string fieldName){
		string temp = GetString(index, fieldName);
		if(temp == null || temp.Length<=0) return 0;
		return Convert.ToInt64(temp);
	}
	public byte GetByte(int index, string fieldName){
		string temp = GetString(index, fieldName);
		if(temp == null || temp.Length<=0) return 0;
		return Convert.ToByte(temp);
	}
	public float GetFloat(int index, string fieldName){
		string temp = GetString(index, fieldName);
		if(temp == null || temp.Length<=0) return 0.0f;
		// Invariant culture parses "1.5" the same on every device locale. The integer getters use
		// the current culture.
		return Convert.ToSingle(temp, System.Globalization.CultureInfo.InvariantCulture);
	}

	//data ROW[+HEADER]xCOL grid
	private void SetData(string csvText) {
		if (csvText == null) 
			return;
		
		string[] lines = csvText.Split(separator, System.StringSplitOptions.None);
		int rowLen = SplitCsvLine(lines[0]).Length;
		lineCount = lines.Length - 1;

		rowFirstNames = new Dictionary<string, int>(rowLen);
		grid = new string[rowLen, lines.Length];

		for (int row = 0; row < lines.Length; row++) {
			string[] cols = SplitCsvLine(lines[row]);
			// Cells past a short line's field count stay null.
			int rowSize = UnityEngine.Mathf.Min(rowLen, cols.Length); // 안 그러면 빈값이 있을 경우 에러 발생
			for (int col = 0; col < rowSize; col++) {
				grid[col, row] = cols[col];
				if(row==0){
					// A repeated header name makes Add throw, so construction fails.
					rowFirstNames.Add(cols[col], col);
				}
				grid[col, row] = grid[col, row].Replace("\"\"", "\"");
			}
		}
	}
	
	private static string[] SplitCsvLine(string line) {
		// Each match is one field. Quoted fields lose their outer quotes, and the zero-width
		// alternative gives an empty value to a field followed directly by a comma.
		return Regex.Matches(line, "(((?<x>(?=[,\\r\\n]+))|\"(?<x>([^\"]|\"\")+)\"|(?<x>[^,\\r\\n]+)),?)", RegexOptions.ExplicitCapture).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
	}
}
