/*
 * Shows a page of VIP grade details that the user can step through. Opening sets the viewed grade
 * to the user's own grade. SetBenefitDes then redraws the arrows, reward slots, progress bar and
 * benefit text for that grade. Next and Prev change _CurVIP by one and redraw, and CheckMoveBtn
 * hides the arrow at each end. The reward slots and the slot-press popup both read the same
 * Master_VIP entry for _CurVIP.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class UI_BMShop_Benefit : CachingMonoBehaviour {
	[SerializeField]
	private UILabel Label_Pre_VIP;
	[SerializeField]
	private UILabel Label_Post_VIP;
	[SerializeField]
	private UILabel Label_Bar_Value;
	
	[SerializeField]
	private UIProgressBar Progress_VIP_Bar;

	//충전 완료시 보상
	[SerializeField]
	private UILabel Label_Reward_Title;
	[SerializeField]
	private GameObject goRewardComp;
	[SerializeField]
	private List<SRCardObjectCreator> lstItemCard_Slot;
	

	//혜택
	[SerializeField]
	private UILabel Label_Des_Title;
	[SerializeField]
	private UILabel Label_Benefit;


	[SerializeField]
	private GameObject leftBtn;
	[SerializeField]
	private GameObject rightBtn;

	[SerializeField]
	private UIScrollView benefitScroll;


	/// <summary>
	/// The grade currently being viewed, which can differ from the user's own grade. It only
	/// changes through the arrows, and CheckMoveBtn keeps it between 0 and GetMaxVIP by hiding the
	/// arrow that would leave that range.
	/// </summary>
	private byte _CurVIP = 0;

	protected override void OnDestroy()
	{
		Label_Pre_VIP = null;
		Label_Post_VIP = null;
		Label_Bar_Value = null;
		
		Label_Reward_Title = null;
		
		Label_Des_Title = null;
		Label_Benefit = null;
		
		Progress_VIP_Bar = null;

		lstItemCard_Slot = null;
		goRewardComp = null;
		
		leftBtn = null;
		rightBtn = null;

		benefitScroll = null;

		base.OnDestroy();
	}

	public void OpenVipBenefit()
	{
		this.SetActive(true);

		//VIP
		_CurVIP = MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade;
		SetBenefitDes();
	}

	public void ClosePopup()
	{
		this.SetActive(false);
	}

	void SetlstReward()
	{
		Label_Reward_Title.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash37"),_CurVIP);
		// The completed-reward marker is hidden for grade 0 and for any grade above the user's
		// own. For example, a user at grade 3 sees it on grades 1 to 3 but not on grade 4.
		goRewardComp.SetActive(!(_CurVIP == 0 || _CurVIP > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade));

		Info_VIP.Master_VIP vipInfo = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo(_CurVIP);

		// Exactly four slots are filled, so both lstReward and lstItemCard_Slot must hold at least
		// four entries.
		for (int i = 0; i < 4; i++) {
			// A reward PID of zero or less means the slot is empty, and that slot is hidden
			// instead of filled.
			bool activeObj = vipInfo.lstReward[i].iPID > 0;
			if(activeObj)
			{
				lstItemCard_Slot[i].SetCardData((SRCardObject.ECARD_TYPE)(byte)2,
			                                vipInfo.lstReward[i].iPID, 0L,
				                                true, 0);
				// The quantity label is looked up by the child name "Label_Qty" inside each card
				// object.
				lstItemCard_Slot[i].transform.FindChild("Label_Qty").GetComponent<UILabel>().text = string.Format("x{0}",Util.ConvNumberToStringWithComma(vipInfo.lstReward[i].iQty));
			}

			lstItemCard_Slot[i].SetActive(activeObj);
		}

	}

	void SetBenefitDes()
	{
		// The arrows and reward slots are refreshed first, then the labels and bar for the same
		// _CurVIP.
		CheckMoveBtn();
		SetlstReward();

		Info_VIP.Master_VIP vipInfo = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo(_CurVIP);
		Info_VIP.Master_VIP nextVipInfo = null;
		Label_Pre_VIP.text = MonoSingleton<Info_Manager>.instance.VIP.ConvSummonLevelToString(_CurVIP);

		Label_Post_VIP.text = MonoSingleton<Info_Manager>.instance.VIP.ConvSummonLevelToString(_CurVIP+1);



		bool activeObj = false;

		
		// This branch runs when the grade after the viewed one exists. The bar, bar value and
		// next-grade label are shown, and the current-grade label moves left beside them. On the
		// top grade all three are hidden and the label is centred.
		if(MonoSingleton<Info_Manager>.instance.VIP.TryGetVIPInfo(_CurVIP+1, out nextVipInfo))
		{
			activeObj = true;
			int value = MonoSingleton<Info_Manager>.instance.User.sUser.iPurchaseDia;


			if (value == 0) {
				Progress_VIP_Bar.value = 0;
			} else {
				// The bar shows lifetime purchased diamonds against the next grade's requirement.
				// For example, 300 purchased with iNeed_Dia 1000 gives 0.3. A zero purchase total
				// is set directly to 0.
				Progress_VIP_Bar.value = (float)value / (float)nextVipInfo.iNeed_Dia;
			}
			
			Label_Bar_Value.text = string.Format("{0}/{1}",Util.ConvNumberToStringWithComma(value),Util.ConvNumberToStringWithComma(nextVipInfo.iNeed_Dia));
			Label_Pre_VIP.transform.localPosition = new Vector3(-400, 0,0);
		}
		else
		{
			activeObj = false;
			Label_Pre_VIP.transform.localPosition = new Vector3(0, 0,0);
		}


		Progress_VIP_Bar.SetActive(activeObj);
		Label_Bar_Value.SetActive(activeObj);
		Label_Post_VIP.SetActive(activeObj);


		// The title uses the requirement of the viewed grade itself, not of the next grade.
		Label_Des_Title.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash33"),Util.ConvNumberToStringWithComma(vipInfo.iNeed_Dia));

		Label_Benefit.text = MonoSingleton<Info_Manager>.instance.VIP.GetVIPBenefit(_CurVIP);

		// Puts the benefit text scroll back at its start after the text changes.
		benefitScroll.ResetPosition();
	}

	void CheckMoveBtn()
	{
		rightBtn.SetActive(_CurVIP < MonoSingleton<Info_Manager>.instance.VIP.GetMaxVIP());
		leftBtn.SetActive(_CurVIP > 0);

	}

	public void OnClickNext()
	{
		_CurVIP++;
		SetBenefitDes();
	}

	public void OnClickPrev()
	{
		_CurVIP--;
		SetBenefitDes();
	}




	public void OnItemSlotPress(GameObject go)
	{
		// The slot number is the last character of the object's name and is 1-based. For example,
		// "Slot3" gives 3 and reads lstReward[2]. Only single-digit names work.
		var index = int.Parse(go.name.Substring(go.name.Length-1));
		
		Info_VIP.Master_VIP vipInfo = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo(_CurVIP);
		
		UI_ItemInfoPopup itemPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		itemPopup.SetItemInfo(vipInfo.lstReward[index-1].iPID, true);
		itemPopup.SetPosition_World(go.transform.position, new Vector3(-200, 150));
	}
	
	/// <summary>
	/// Closes the shared item info popup only if it is showing.
	/// </summary>
	public void OnItemSlotRelease()
	{
		UI_ItemInfoPopup itemPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		
		if(itemPopup.activeSelf)
			itemPopup.ClosePopup();
	}
}
