using System.Collections.Generic;
using System.Text;

/// <summary>
/// Splits comma separated text into a grid indexed [column, row]. The grid is as wide as the
/// widest row and has one row per text line (a trailing line break gives a last, empty row).
/// Fields may be quoted to hold commas, line breaks or doubled quotes; cells a row does not
/// reach, and every cell of an empty row, are null.
/// </summary>
public static class CSVReader
{
	public static string[,] SplitCsvGrid(string csvText)
	{
		List<List<string>> rows = splitRows(csvText ?? string.Empty);

		int width = 0;
		foreach (List<string> row in rows)
		{
			if (row.Count > width)
				width = row.Count;
		}

		string[,] grid = new string[width, rows.Count];
		for (int y = 0; y < rows.Count; y++)
		{
			List<string> row = rows[y];
			for (int x = 0; x < row.Count; x++)
				grid[x, y] = row[x];
		}
		return grid;
	}

	private static List<List<string>> splitRows(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool bQuoted = false;
		bool bFieldStarted = false;

		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (bQuoted)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append('"');
						i++;
					}
					else
						bQuoted = false;
				}
				else
					field.Append(c);
				continue;
			}

			switch (c)
			{
			case '"':
				bQuoted = true;
				bFieldStarted = true;
				break;
			case ',':
				row.Add(field.ToString());
				field.Length = 0;
				bFieldStarted = true;
				break;
			case '\r':
				break;
			case '\n':
				endRow(rows, ref row, field, bFieldStarted);
				bFieldStarted = false;
				break;
			default:
				field.Append(c);
				bFieldStarted = true;
				break;
			}
		}
		endRow(rows, ref row, field, bFieldStarted);
		return rows;
	}

	private static void endRow(List<List<string>> rows, ref List<string> row, StringBuilder field, bool bFieldStarted)
	{
		if (bFieldStarted)
			row.Add(field.ToString());
		field.Length = 0;
		rows.Add(row);
		row = new List<string>();
	}
}
