/*
 * Shows an item detail popup: the SetItemInfo overloads reduce a PID or an owned item to its
 * master record and fill the icon, name, level requirement, sell price, description and owned
 * quantity. An optional scroll list shows the characters that can equip the item. The SetPosition
 * methods place the root and then clamp it inside fixed bounds. Each position change calls the
 * price label's change handler so the price icon is moved next to the price text.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ItemInfoPopup : PopupBase, IScrollCellDataLinker
{
	[SerializeField]
	private Transform trRoot;

	[SerializeField]
	private UIWidget wdBackground;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UISprite Sprite_Type;

	[SerializeField]
	private UISprite Sprite_Price;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_RequireLevel;

	[SerializeField]
	private UILabel Label_Price;

	[SerializeField]
	private UILabel Label_Info;

	[SerializeField]
	private UILabel Label_HaveQty;

	[SerializeField]
	private GameObject gUseUnitList;

	[SerializeField]
	private UIScrollPanel Panel_UnitList;

	[SerializeField]
	private GameObject PriceGO;

	private List<PlayerCharInfo> lstUnitInfo = new List<PlayerCharInfo>();

	/// <summary>
	/// Hooks SetEnableData to price label changes so the price icon follows the text width; the
	/// popup starts hidden.
	/// </summary>
	private void Awake()
	{
		Panel_UnitList.InitScrollPanel(this);
		Label_Price.onChange = SetEnableData;
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		trRoot = null;
		Tex_Frame = null;
		Tex_Item = null;
		Sprite_Type = null;
		Label_Name = null;
		Label_RequireLevel = null;
		Label_Price = null;
		Label_Info = null;
		Label_HaveQty = null;
		gUseUnitList = null;
		Panel_UnitList = null;
		base.OnDestroy();
	}

	/// <summary>
	/// The owned quantity is looked up only when TryGetItem succeeds; otherwise 0 is passed on.
	/// </summary>
	public void SetItemInfo(int pid, bool _bOnUseUnit = false)
	{
		int iQty = 0;
		if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(pid, out var item))
		{
			iQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(pid);
		}
		SetItemInfo(item, iQty, _bOnUseUnit);
	}

	public void SetItemInfo(Info_Item.HaveItemInfo haveItem, int iQty, bool bOnUseUnit = false)
	{
		SetItemInfo(haveItem.masterRef, iQty, bOnUseUnit);
	}

	/// <summary>
	/// A null item only clears the fields and hides the unit list; the popup is neither shown nor
	/// pushed onto the call stack.
	/// </summary>
	public void SetItemInfo(Info_Item.Master_Item itemInfo, int iQty, bool bOnUseUnit = false)
	{
		if (itemInfo == null)
		{
			Tex_Item.mainTexture = null;
			Tex_Frame.mainTexture = null;
			Label_Name.text = string.Empty;
			Sprite_Type.spriteName = string.Empty;
			Label_Price.text = string.Empty;
			Label_Info.text = string.Empty;
			Label_HaveQty.text = string.Empty;
			gUseUnitList.SetActive(false);
			return;
		}
		SetActive(true);
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemInfo, Label_Name, Sprite_Type);
		string str = $"{MonoSingleton<Info_Manager>.instance.String.GetString("Unit16")} : {itemInfo.Require_Level}";
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_RequireLevel, str);
		Util.SetLabelTextAsSortOfMoney(Label_Price, itemInfo.SellPrice);
		Label_Info.text = itemInfo.GetItemStateDesc();
		// The quantity line is hidden when nothing is owned.
		if (iQty > 0)
		{
			Label_HaveQty.SetActive(true);
			string @string = MonoSingleton<Info_Manager>.instance.String.GetString("Info26");
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_HaveQty, string.Format(@string, Util.ConvNumberToStringWithComma(iQty)));
		}
		else
		{
			Label_HaveQty.SetActive(false);
		}
		gUseUnitList.SetActive(bOnUseUnit);
		if (bOnUseUnit)
		{
			SetUseUnitList(itemInfo);
		}
		// Price and level are hidden by default and shown only for the listed types, and summon
		// stones show the price without the level.
		PriceGO.SetActive(false);
		Label_RequireLevel.SetActive(false);
		switch (itemInfo.ItemType)
		{
		case Info_Item.EITEM_TYPE.EQUIP_NotUsed:
		case Info_Item.EITEM_TYPE.SUMMON_STONE:
		case Info_Item.EITEM_TYPE.ARTEFACT:
		case Info_Item.EITEM_TYPE.RECIPE:
		case Info_Item.EITEM_TYPE.SPELLBOOK_NotUsed:
		case Info_Item.EITEM_TYPE.PIECE:
			PriceGO.SetActive(true);
			if (itemInfo.ItemType != Info_Item.EITEM_TYPE.SUMMON_STONE)
			{
				Label_RequireLevel.SetActive(true);
			}
			break;
		}
	}

	/// <summary>
	/// Puts the price icon left of the label: x = label x minus label width minus half the icon
	/// width minus 5, so a label at 100 with width 60 and a 20-wide icon gives 25.
	/// </summary>
	private void SetEnableData()
	{
		Transform cachedTransform = Sprite_Price.cachedTransform;
		int width = Sprite_Price.width;
		cachedTransform.localPosition = new Vector3(Label_Price.transform.localPosition.x - (float)Label_Price.width - (float)(width / 2) - 5f, cachedTransform.localPosition.y);
	}

	/// <summary>
	/// The world position is set first, and then the padding is added in local space before
	/// clamping.
	/// </summary>
	public void SetPosition_World(Vector3 vec_worldPos, Vector3 vec_Padding)
	{
		trRoot.position = vec_worldPos;
		trRoot.localPosition += vec_Padding;
		trRoot.localScale = Vector3.one;
		PositionRevise();
		Label_Price.onChange();
	}

	public void SetPosition_World(Vector3 _vec)
	{
		trRoot.localScale = Vector3.one;
		trRoot.position = _vec;
		PositionRevise();
		Label_Price.onChange();
	}

	public void SetPosition()
	{
		trRoot.localScale = Vector3.one;
		trRoot.localPosition = Vector3.zero;
		Label_Price.onChange();
	}

	/// <summary>
	/// Raises the popup by 100 when the unit list is shown, then clamps y to plus or minus (360
	/// minus half the background height minus 30) and x to plus or minus (640 minus half its
	/// width); a 400-wide background limits x to plus or minus 440.
	/// </summary>
	private void PositionRevise()
	{
		if (gUseUnitList.activeSelf)
		{
			trRoot.localPosition += new Vector3(0f, 100f);
		}
		int num = 640 - wdBackground.width / 2;
		int num2 = 360 - (wdBackground.height / 2 + 30);
		if (trRoot.localPosition.y > (float)num2)
		{
			trRoot.localPosition = new Vector3(trRoot.localPosition.x, num2);
		}
		if (trRoot.localPosition.y < (float)(-num2))
		{
			trRoot.localPosition = new Vector3(trRoot.localPosition.x, -num2);
		}
		if (trRoot.localPosition.x > (float)num)
		{
			trRoot.localPosition = new Vector3(num, trRoot.localPosition.y);
		}
		else if (trRoot.localPosition.x < (float)(-num))
		{
			trRoot.localPosition = new Vector3(-num, trRoot.localPosition.y);
		}
	}

	public override void ClosePopup()
	{
		trRoot.localScale = Vector3.one;
		Panel_UnitList.OnClosePanel();
		base.ClosePopup();
	}

	/// <summary>
	/// Hides the list section when no character can equip the item.
	/// </summary>
	private void SetUseUnitList(Info_Item.Master_Item itemInfo)
	{
		lstUnitInfo = MonoSingleton<Info_Manager>.instance.Card.GetCanEquipItemCardList(itemInfo, false, false);
		int count = lstUnitInfo.Count;
		if (count == 0)
		{
			gUseUnitList.SetActive(false);
			return;
		}
		Panel_UnitList.SetData(lstUnitInfo.Count);
	}

	/// <summary>
	/// Ignores cells of another type and indices past the unit list.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_MarketUnitIcon uI_MarketUnitIcon = uiCell as UI_MarketUnitIcon;
		if (!(uI_MarketUnitIcon == null) && lstUnitInfo != null && lstUnitInfo.Count > idxItem)
		{
			uI_MarketUnitIcon.SetCharIcon(lstUnitInfo[idxItem]);
		}
	}
}
