namespace SRNet
{
	/// <summary>
	/// Guild management replies the joined-guild screen refreshes for (Rpy_Guild_Manage.byManageType), numbered as
	/// SRNetManager's EGUILD_MANAGE_TYPE: master delegation, notice, join type, join level, join confirm; MENU_LIMIT follows them.
	/// </summary>
	public enum GUILD_MANAGE_TYPE : byte
	{
		MASTER_NAME = 0,
		NOTICE = 3,
		JOIN_TYPE = 4,
		JOIN_LEVEL = 5,
		JOIN_REQUEST_LIST = 6,
		MENU_LIMIT = 13,
	}
}
