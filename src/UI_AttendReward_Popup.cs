/*
 * Shows the reward a player has just received. Type 0 shows a character card, and any other type
 * shows an item icon with a quantity. OnGetItemPopup turns on the root object and exactly one of
 * the card and item groups. OnCloseGetItemPopup hides all three. UI_Attendance.EndEffect opens it
 * through the attendance panel's m_RewardPopup.
 */
using UnityEngine;

public class UI_AttendReward_Popup : CachingMonoBehaviour
{
	[SerializeField]
	private GameObject gCard;
	[SerializeField]
	private GameObject gItem;
	[SerializeField]
	private UILabel Label_Name;
	[SerializeField]
	private UILabel Label_Qty;
	[SerializeField]
	private UISprite Sprite_Element;
	[SerializeField]
	private UISprite Sprite_Type;
	[SerializeField]
	private UITexture Tex_Char;
	[SerializeField]
	private UITexture Tex_Item;
	[SerializeField]
	private UITexture Tex_Frame;
	
	/// <summary>
	/// Reads the root object's own activeSelf flag, so it reports whether the popup itself was
	/// switched on, regardless of its parents.
	/// </summary>
	public bool m_activeSelf
	{
		get{ return cachingGO.activeSelf; }
	}
	
	public void InitObject()
	{
	}

	/// <summary>
	/// Drops the serialized references after the base cleanup has run.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		gCard = null;
		gItem = null;
		Label_Name = null;
		Label_Qty = null;
		Sprite_Element = null;
		Sprite_Type = null;
		Tex_Char = null;
		Tex_Item = null;
		Tex_Frame = null;
	}

	public void OnGetItemPopup(SRNet.SItem _sItem, byte _type)
	{
		cachingGO.SetActive(true);

		// Type 0 is the character branch. A PID that is not a character PID is looked up as a
		// summon stone PID instead, so the character it belongs to is shown.
		if (0 == _type)
		{
			Info_Char.Master_Char _sChar;

			if(MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(_sItem.iPID, out _sChar) == false)
				_sChar = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(_sItem.iPID);
			

			IconUtil.SetCharIcon(Tex_Char, _sChar.PID);	
			IconUtil.SetAttrIcon(Sprite_Element, _sChar.CardType.AttrType);	
			Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString(_sChar.Name);
			
			gCard.SetActive(true);
			gItem.SetActive(false);
		}
		else
		{
			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _sItem.iPID, Label_Name, Sprite_Type);
			// The quantity goes through Util.ConvNumberToStringWithComma and gets an "X" prefix.
			Label_Qty.text = string.Format("X{0}" , Util.ConvNumberToStringWithComma( _sItem.iQty ));

			gItem.SetActive(true);
			gCard.SetActive(false);	
		}
	}

	/// <summary>
	/// Both groups are hidden along with the root, so the next open starts with only the branch it
	/// picks visible.
	/// </summary>
	public void OnCloseGetItemPopup()
	{
		gItem.SetActive(false);
		gCard.SetActive(false);
		cachingGO.SetActive(false);
	}	
}
