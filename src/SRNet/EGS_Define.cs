namespace SRNet
{
	/// <summary>
	/// Game-server request ids used by the item and stage senders; each equals its GameC2S.Common id.
	/// </summary>
	public enum EGS_Define
	{
		P_Req_Game_Success = 5005,
		P_Req_Game_Failure = 5006,
		P_Req_Cheat = 5009,
		P_Req_Inventory = 5010,
		P_Req_Item_PutOn = 5011,
		P_Req_Card_Enhance = 5012,
		P_Req_Card_Evolution = 5013,
		P_Req_Item_Combine = 5014,
		P_Req_Char_SkillUp = 5015,
		P_Req_Artifact_Enhance = 5016,
	}
}
