/*
 * Loads the help master table from Advice_table, keyed by int PID. Each entry builds its tip and
 * help text at call time from string IDs, resolved through the String table on Info_Manager. Each
 * text section starts with a bracketed hex color before the title and before the body. Panels
 * fetch their help by casting their EPANEL value to the int PID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class Info_Help : InfoType 
{
	[System.Serializable] public class Help_TextData
	{
		string strTitleID;
		List<string> lstTextID;

		public Help_TextData()
		{}

		/// <summary>
		/// Writes each channel as two uppercase hex digits, e.g. r=255, g=128, b=0 gives "FF8000",
		/// then passes the result to the string overload.
		/// </summary>
		public string GetHelpText(Color32 titleColor, Color32 contentsColor)
		{
			string titleColorName = string.Format("{0:X2}{1:X2}{2:X2}", titleColor.r, titleColor.g, titleColor.b);
			string contentsColorName = string.Format("{0:X2}{1:X2}{2:X2}", contentsColor.r, contentsColor.g, contentsColor.b);
			return GetHelpText(titleColorName, contentsColorName);
		}

		/// <summary>
		/// The title line carries the title color. The contents tag is written once, with no line
		/// break, before the first body line. Each body text ID is then added on its own line.
		/// </summary>
		public string GetHelpText(string strTitleColor, string strContentsColor)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(string.Format("[{0}]{1}", strTitleColor, MonoSingleton<Info_Manager>.instance.String.GetString(strTitleID)));
			sb.AppendFormat("[{0}]", strContentsColor);// 줄바꿈 없이 붙임
            foreach (var item in lstTextID)
				sb.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString(item));//본문만 한줄씩 추가

			return sb.ToString();
		}
	}

	[System.Serializable] public class Help_MasterData
	{
		public byte PID { get; private set; }
		public PanelManager.EPANEL HelpContents { get; private set; }
		
		int imagePID;
		string strTipID;
		List<Help_TextData> lstHelpText;

		public Help_MasterData()
		{}

		public void SetHelpCharImage(UITexture tex)
		{
			IconUtil.SetCharFullBodyImage(tex, imagePID);
		}

		public string GetTipText()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(strTipID);
		}

		public string GetTipTextID()
		{
			return strTipID;
		}

		/// <summary>
		/// Each section is followed by AppendLine plus an extra "\n", which leaves a blank line
		/// between sections. Unity's Color to Color32 cast maps each 0..1 channel to 0..255.
		/// </summary>
		public string GetHelpText(Color titleColor, Color contentsColor)
		{
            StringBuilder sb = new StringBuilder();
			foreach (var item in lstHelpText)
			{
				sb.AppendLine(item.GetHelpText((Color32)titleColor, (Color32)contentsColor));
				sb.Append("\n");
			}

			return sb.ToString();
		}

		/// <summary>
		/// An index below zero or at or past the count returns an empty string instead of throwing.
		/// </summary>
		public string GetHelpText_At(int iIndex, Color titleColor, Color contentsColor)
		{
			if( lstHelpText.Count > iIndex && iIndex > -1 )
			{
				return lstHelpText[iIndex].GetHelpText((Color32)titleColor, (Color32)contentsColor);
			}

			return string.Empty;
		}
	}

	const string c_HelpTableName = "Advice_table";
	const string c_HelpTextTableName = "Advice_text_table";

	Dictionary<int, Help_MasterData> dicHelpMasterData;
	
	public Info_Help() { }

	public override void Data_Init()
	{
		Load_Help_MasterData();
	}

	void Load_Help_MasterData()
	{
		dicHelpMasterData = LoadFile<Dictionary<int, Help_MasterData>>(c_HelpTableName);
		Debug.Log("Help_MasterData Load Complete");
	}

	public override void Data_Release()
	{
		Util.DicDeleteAll(ref dicHelpMasterData);
	}

	public bool TryGetHelpData(int iPID, out Help_MasterData data)
	{
		return dicHelpMasterData.TryGetValue(iPID, out data);
	}

	/// <summary>
	/// The panel's enum value is used as the PID, so the table key must equal the panel's integer
	/// value.
	/// </summary>
	public bool TryGetHelpData(PanelManager.EPANEL panel, out Help_MasterData data)
	{
		return TryGetHelpData((int)panel, out data);
	}
}
