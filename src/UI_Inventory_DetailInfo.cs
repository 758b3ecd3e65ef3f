/*
 * Popup showing an item's details as c_DetailInfoCount stacked entries, created from a hidden
 * template prefab under the scroll panel. SetDetailInfo opens the popup, resets the scroll and
 * builds one entry per info type index. CloseThisPopup destroys every child of the panel and
 * restores the panel's position and clip offset.
 */
using UnityEngine;

public class UI_Inventory_DetailInfo : UI_Inventory_PopBase
{
    //----------------------------------------
    private const int c_DetailInfoCount = 3;  // 리소스 작업에서 3개로 지정해달라고 함

    // Variable ---------------------

    [SerializeField]
	private UIPanel InfoScroll;		//상세 정보를 보여 줄 스크롤
    [SerializeField]
    private UIScrollView scrolView;

    //상세 정보
    [SerializeField]
	private GameObject _prefabDetailInfo;

    // Variable End ---------------------

	protected override void OnDestroy()
	{
		InfoScroll = null;
		_prefabDetailInfo = null;
        scrolView = null;

		base.OnDestroy();
	}

    // 초기화
    public override void InitObject()
    {
        // The template itself stays hidden; only its instances are activated.
        _prefabDetailInfo.SetActive(false);

        base.InitObject();
    }

	public void SetDetailInfo(Info_Item.HaveItemInfo itemInfo)
    {
		SetActive(true);
		
		// 스크롤 초기화
		scrolView.ResetPosition();


		//-----------------
		Transform trInfoScroll = InfoScroll.cachedTransform;

		UI_Inventory_DetailInfo_Item uiDetailInfo = null;
		for (int i = 0; i < c_DetailInfoCount; ++i)
		{
			GameObject detailInfoItem = GameObject.Instantiate(_prefabDetailInfo) as GameObject;
			detailInfoItem.SetActive(true);

			Transform trDetailInfoItem = detailInfoItem.transform;
			UI_Inventory_DetailInfo_Item uiDetailInfo_item = trDetailInfoItem.GetComponent<UI_Inventory_DetailInfo_Item>();
			// The loop index selects the info type, so the entries cover the first
			// c_DetailInfoCount values of EINFO_TYPE, in order.
			uiDetailInfo_item.SetDetailInfoObject((UI_Inventory_DetailInfo_Item.EINFO_TYPE)i, itemInfo.masterRef);

			trDetailInfoItem.parent = trInfoScroll;
			trDetailInfoItem.localScale = Vector3.one;
			if (null == uiDetailInfo)
			{
				trDetailInfoItem.localPosition = new Vector3(0, 200);
			}
			else
			{
				// Each entry sits right below the previous one: an entry at y 200 with SizeY 150
				// puts the next one at 50.
				int yPos = (int)uiDetailInfo.LocalPosY - (int)uiDetailInfo.SizeY;
				trDetailInfoItem.localPosition = new Vector3(0, yPos);
			}
			uiDetailInfo = uiDetailInfo_item;
		}
	}

	private void DeleteDetailInfoObject()
	{
		Transform InfoScroll_Tr = InfoScroll.cachedTransform;
		int childCount = InfoScroll_Tr.childCount;

		// Removes every child of the scroll content, starting with the last.
		for (int i = childCount - 1; i >= 0; --i)
		{
			GameObject.Destroy(InfoScroll_Tr.GetChild(i).gameObject);
		}
		InfoScroll_Tr.localPosition = new Vector3(0, 0, 0);

		InfoScroll.clipOffset = new Vector2(0f, -15f);

	}

	public void CloseThisPopup()
	{
		DeleteDetailInfoObject();

		SetActive(false);
	}
}
