/*
 * A single stat row with a "name : " label and a colored value label. The SetStatInfo overloads
 * choose how the value is formatted, and each of them shows the row through setStatNameLabel,
 * while Init clears and hides it.
 */
using System.Text;
using UnityEngine;

public class UI_Unit_StatInfo : CachingMonoBehaviour
{
	[SerializeField] UILabel Label_StatName = null;
	[SerializeField] UILabel Label_StatValue = null;

	/// <summary>
	/// The bracketed hex codes are NGUI label color tags that color the value and the bonus.
	/// </summary>
	const string c_formName = "{0} : ";
	const string c_formValue = "[EECD8C]{0}";
	/// <summary>
	/// Groups thousands and keeps up to two decimals, and a value of zero prints nothing after the
	/// color tag.
	/// </summary>
	const string c_formFloatValue = "[EECD8C]{0:#,#.##}";
	const string c_formValueAdd = "[B4EAE7] +{0}";

	public void Init()
	{
		Label_StatName.text = string.Empty;
		Label_StatValue.text = string.Empty;

		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_StatName = null;
		Label_StatValue = null;

		base.OnDestroy();
	}

	public void SetStatInfo(Info_String infoString, string strNameKey, string strValue)
	{
		// 스탯 이름.
		setStatNameLabel(infoString, strNameKey);
		// 스탯 값.
		setStatValueLabelSTRING(strValue);
	}

	public void SetStatInfo(Info_String infoString, string strNameKey, int iValue)
	{
		// 스탯 이름.
		setStatNameLabel(infoString, strNameKey);
		// 스탯 값.
		setStatValueLabelINT(iValue);
	}

	public void SetStatInfo(Info_String infoString, string strNameKey, float fValue, bool bDisplayFloatFormat)
	{
		// 스탯 이름.
		setStatNameLabel(infoString, strNameKey);
		// 스탯 값.
		setStatValueLabelFLOAT(fValue, bDisplayFloatFormat);
	}

	/// <summary>
	/// Takes the name from Info_Stat.GetStatName by enum index rather than from a string-table key.
	/// </summary>
	public void SetStatInfo(Info_String infoString, Info_Stat.ECHAR_STAT_TYPE eStat, float fBaseStat, float fAddStat)
	{
		// 스탯 이름.
		setStatNameLabel(Info_Stat.GetStatName((int)eStat));
		// 스탯 값.
		setStatValueLabelFLOAT(fBaseStat, fAddStat);
	}

	#region 파라미터 포멧 변환

	void setStatNameLabel(Info_String infoString, string strNameKey)
	{
		// 여기서 스탯 이름을 가져오고 수정하십셔.
		setStatNameLabel(infoString.GetString(strNameKey));
	}

	void setStatNameLabel(string strStatName)
	{
		// Setting the name is what makes the row visible.
		SetActive(true);
		Label_StatName.text = string.Format(c_formName, strStatName);
	}

	string makeValueString(string strValue)
	{
		return string.Format(c_formValue, strValue);
	}

	string makeValueString(int iValue)
	{
		return string.Format(c_formValue, Util.ConvNumberToStringWithComma(iValue));
	}

	string makeValueString(float fValue, bool bDisplayFloatFormat)
	{
		string strValue;
		if (bDisplayFloatFormat == true)
		{
			strValue = string.Format(c_formFloatValue, fValue);
		}
		else
		{
			// Rounds to the nearest int and then adds commas, so 1234.6 shows as 1,235.
			int iValue = Mathf.RoundToInt(fValue);
			strValue = makeValueString(Util.ConvNumberToStringWithComma(iValue));
		}
		return strValue;
	}

	void setStatValueLabelSTRING(string strValue)
	{
		Label_StatValue.text = makeValueString(strValue);
	}

	void setStatValueLabelINT(int iValue)
	{
		Label_StatValue.text = makeValueString(iValue);
	}

	void setStatValueLabelFLOAT(float fValue, bool bDisplayFloatFormat)
	{
		Label_StatValue.text = makeValueString(fValue, bDisplayFloatFormat);
	}

	void setStatValueLabelFLOAT(float fBaseStat, float fAddStat)
	{

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat(makeValueString(fBaseStat, false));

		// The bonus appears only when it rounds to a positive int, so a negative bonus or a small
		// one such as 0.4 is omitted.
		if (fAddStat != 0)
		{
			int iValue = Mathf.RoundToInt(fAddStat);
			if (iValue > 0)
			{
				sb.AppendFormat(c_formValueAdd, Util.ConvNumberToStringWithComma(iValue));
			}
		}

		Label_StatValue.text = sb.ToString();
	}
	#endregion //파라미터 포멧 변환
}
