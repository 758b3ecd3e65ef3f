/*
 * Shows a sell popup when the market opens and the player holds items from
 * GetHaveItemGoldNuggetList. It lays them out two per row, grows the background 90 units for each
 * row after the first, and totals their gold value. Pressing sell sends every listed item at its
 * full quantity to the server. Closing the popup restores the layout recorded by InitObject and
 * destroys the spawned rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 상점에서 특수 아이템만 보유했을 경우 나타나는 퀵셀 창
/// </summary>
public class UI_Market_QuickSell : CachingMonoBehaviour {
	[SerializeField]
	private UILabel Label_Text			= null;
	[SerializeField]
	private UILabel Label_Gold			= null;
	[SerializeField]
	private UISprite Background 		= null;
	[SerializeField]
	private GameObject Sprite_ItemBack 	= null;
	[SerializeField]
	private Transform Button_Sell		= null;
	[SerializeField]
	private Transform Button_Close		= null;
	[SerializeField]
	private GameObject gSellItemPrefab	= null;
	[SerializeField]
	private Transform trans_ItemList	= null;

	/// <summary>
	/// Base background size; the popup only grows from this, and closing resets to it.
	/// </summary>
	private int _iBackgroundInitWidth	= 0;
	private int _iBackgroundInitHeight	= 0;

	private long lSumGold = 0;

	/// <summary>
	/// vec_ItemPos holds the left and right column x offsets; vec_InitPos holds the close button,
	/// sell button, gold label and text positions, which InitObject must record before any resize.
	/// </summary>
	private Vector3[] vec_ItemPos		= new Vector3[2];
	private Vector3[] vec_InitPos		= new Vector3[4];

	private List<Info_Item.HaveItemInfo> lstSellList = new List<Info_Item.HaveItemInfo>();

	public void InitObject () {
		vec_ItemPos[0] = new Vector3(-170f, 0f);
		vec_ItemPos[1] = new Vector3(170f, 0f);
		_iBackgroundInitWidth	= 700;
		_iBackgroundInitHeight	= 350;
		vec_InitPos[0] = Button_Close.localPosition;
		vec_InitPos[1] = Button_Sell.localPosition;
		vec_InitPos[2] = Label_Gold.cachedTransform.localPosition;
		vec_InitPos[3] = Label_Text.cachedTransform.localPosition;

		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_Text = null;
		Label_Gold = null;
		Background = null;
		Sprite_ItemBack = null;
		Button_Sell = null;
		Button_Close = null;
		gSellItemPrefab = null;
		vec_InitPos = null;
		vec_ItemPos = null;
		
		Util.ListDeleteAll<Info_Item.HaveItemInfo>(lstSellList);
		trans_ItemList = null;

		base.OnDestroy();
	}

	/// <summary>
	/// 상점 아이템을 시작할 때 보유 아이템 체크하여 판매하도록 유도
	/// </summary>
    /// <returns>판매 아이템이 있으면 true</returns>
	public bool CheckQuickSell() {
		// The list is fetched again on every check; an empty list leaves the popup hidden and
		// returns false.
		lstSellList = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemGoldNuggetList();
		if(lstSellList.Count != 0)
		{
			SetQuickSell ();

            return true;
		}
        return false;
	}

	public void OnCloseThisPopup() {
		// Restores the four recorded positions and the base size, undoing any growth from
		// SetPopupSize.
		Button_Close.localPosition = vec_InitPos[0];
		Button_Sell.localPosition = vec_InitPos[1];
		Label_Gold.cachedTransform.localPosition = vec_InitPos[2];
		Label_Text.cachedTransform.localPosition = vec_InitPos[3];
		Background.SetDimensions(_iBackgroundInitWidth, _iBackgroundInitHeight);
		
		UI_Market_Manager marketManager = MonoSingleton<PanelManager>.instance.Market;
		marketManager.Refresh();

		// Unity's Destroy takes effect at the end of the frame, so childCount stays the same while
		// this loop runs.
		if(trans_ItemList.childCount != 0)
		{
			for(int i = 0; i < trans_ItemList.childCount; ++i)
			{
				Object.Destroy(trans_ItemList.GetChild(i).gameObject);
			}
		}

		SetActive(false);
	}

	private void SetQuickSell() {
		int cntLine = SetPopupSize(lstSellList.Count);
		SetItem(cntLine);

		Util.SetLabelTextAsSortOfMoney(Label_Gold, lSumGold);

		SetActive(true);
	}

	//balance control
	private int SetPopupSize(int cntItem) {
		// Row count is the item count halved and rounded up, for example 5 items give 2 + 1 = 3
		// rows.
		int cntLine = (cntItem >> 1) + (cntItem & 1);
		if(cntLine > 1) {
			// Each row after the first adds 90 units: 3 rows give 180, so the background becomes
			// 700x530 and half of that, 90, shifts each control.
			int heightGap = (90 * (cntLine - 1));
			int halfGap = heightGap >> 1;
			Background.SetDimensions(_iBackgroundInitWidth, _iBackgroundInitHeight + heightGap);
			float basePosY = Background.cachedTransform.localPosition.y;
			adjustPosition(Button_Close, basePosY, halfGap);
			adjustPosition(Label_Gold.cachedTransform, basePosY, halfGap);
			adjustPosition(Button_Sell, basePosY, halfGap);
            adjustPosition(Label_Text.cachedTransform, basePosY, halfGap);
			
		}
		return cntLine;
	}

	private void adjustPosition(Transform tr, float basePosY, int iHalfAddHeight) {
		Vector3 pos = tr.localPosition;
		// Controls below the background centre move down and the rest move up, spreading them
		// evenly around the larger background.
		if(pos.y < basePosY) {
			pos.y -= iHalfAddHeight;
		}
		else {
			pos.y += iHalfAddHeight;
		}
		tr.localPosition = pos;
	}

	private void SetItem(int cntLine) {
		lSumGold = 0;

		// Item i goes to column i & 1 and row i / 2, for example item 3 lands in the right column
		// of row 1.
		for(int i = lstSellList.Count - 1; i >= 0; --i)
		{
			int mod = i & 1;
			int cntDivide = i / 2;
			Info_Item.HaveItemInfo sellItem = lstSellList[i];
			GameObject goSellItemPanel = GameObject.Instantiate(gSellItemPrefab);
			UI_QuickSell_Item comSellItemPanel = goSellItemPanel.GetComponent<UI_QuickSell_Item>();
			Vector3 pos = vec_ItemPos[mod];
			// Rows are stacked 100 units apart above the gold label, so row 1 sits 200 above it.
			pos.y = Label_Gold.cachedTransform.localPosition.y + ((cntDivide + 1) * 100);
			
            comSellItemPanel.SetQuickSellItem(sellItem);
            comSellItemPanel.SetPosition(pos, trans_ItemList);
            goSellItemPanel.name = string.Format("Item_{0}", i);

            // One background strip is added per row, by the left item, centred horizontally at
            // that row's height.
            if (mod == 0) {
				GameObject addSprite = GameObject.Instantiate(Sprite_ItemBack);
				
				Transform trSpriteParent			= addSprite.transform;
				trSpriteParent.parent					= trans_ItemList;
				trSpriteParent.localScale				= Vector3.one;
				trSpriteParent.localPosition			= new Vector3(0, pos.y);
				addSprite.name							= string.Format("Sprite_Line_{0}", i);
				addSprite.SetActive(true);
			}

			// The total sell value adds price times quantity for each item and is shown in the
			// gold label.
			lSumGold += sellItem.SellPrice * sellItem.Qty;
		}
	}

	public void OnClickSell() {
		List<SRNet.SValue_UID> list_uidItems = new List<SRNet.SValue_UID>();
		// Every listed item is sent with its full held quantity, paired with its unique id.
		for (int i = 0; i < lstSellList.Count; ++i)
        {
            var m = new SRNet.SValue_UID();
            m.iValue = lstSellList[i].Qty;
            m.lTarget_UID = lstSellList[i].nUID;
            list_uidItems.Add(m);
        }

		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Item_Sell(list_uidItems);
	}
}
