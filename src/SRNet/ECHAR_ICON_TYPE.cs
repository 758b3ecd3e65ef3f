namespace SRNet
{
	/// <summary>
	/// User icon groups: the icon select popup lists 1 character icons, 2 own cards, 3 special icons.
	/// </summary>
	public enum ECHAR_ICON_TYPE : byte
	{
		NONE = 0,
		BASIC = 1,
		MY_CARD = 2,
		SPECIAL = 3,
	}
}
