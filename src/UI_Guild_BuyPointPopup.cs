/*
 * Quantity picker for buying guild buff points. iCurQty starts at 0 and moves in steps of 1 or 10
 * between 0 and the maximum fetched on open. Every change calls Refresh, which updates the button
 * states and the cost text for the new quantity. Buy sends the quantity and closes the popup.
 */
using UnityEngine;

public class UI_Guild_BuyPointPopup : CachingMonoBehaviour
{
	[SerializeField]
	StateButton MaxPointWG;
	[SerializeField]
	StateButton MinPointWG;
	[SerializeField]
	StateButton AddPointWG;
	[SerializeField]
	StateButton SubPointWG;

	[SerializeField]
	UILabel Label_Qty;
	[SerializeField]
	UILabel Label_Des;

	/// <summary>
	/// The click handlers keep this within 0 to iMaxBuyAblePoint.
	/// </summary>
	int iCurQty;
	int iMaxBuyAblePoint;

	protected override void OnDestroy()
	{
		MaxPointWG = null;
		MinPointWG = null;
		AddPointWG = null;
		SubPointWG = null;

		Label_Qty = null;
		Label_Des = null;

		base.OnDestroy();
	}

	public void OpenBuyPointPopup()
	{
		iCurQty = 0;
		iMaxBuyAblePoint = MonoSingleton<Info_Manager>.instance.Guild.GetBuyAbleMaxPoint();

		Refresh();

		SetActive(true);
	}

	void Refresh()
	{
		SetButtonState();
		SetLabelData();
	}

	void SetLabelData()
	{
		Label_Qty.text = iCurQty.ToString();

		int needMoneyForBuyPoint = MonoSingleton<Info_Manager>.instance.Guild.GetNeedDonateForBuyBuffPoint(iCurQty);

		string strCurGetPoint = string.Format("[FFFF36]{0}[-]",iCurQty);
		string strNeedMoney = string.Format("[FFFF36]{0}[-]", needMoneyForBuyPoint);

		Label_Des.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Guild88"),strNeedMoney,strCurGetPoint);
	}

	/// <summary>
	/// Decrease buttons are off at 0, and increase buttons are off once the maximum is reached.
	/// With a maximum of 0, both sides are off.
	/// </summary>
	void SetButtonState()
	{
		bool byCanAddMoreBuy = true;
		bool byCanSubMoreBuy = true;

		if(iCurQty == 0)
		{
			byCanSubMoreBuy = false;
		}

		if(iMaxBuyAblePoint <= iCurQty)
		{
			byCanAddMoreBuy = false;
		}

		MaxPointWG.SetState(byCanAddMoreBuy);
		AddPointWG.SetState(byCanAddMoreBuy);

		MinPointWG.SetState(byCanSubMoreBuy);
		SubPointWG.SetState(byCanSubMoreBuy);

	}

	/// <summary>
	/// Adds 10, clamped to the maximum: with a maximum of 25 and 20 picked, the result is 25, not
	/// 30.
	/// </summary>
	public void OnClickMaxPoint()
	{
		if (MaxPointWG.GetState() == false)
			return;

		iCurQty += 10;

		if (iCurQty >= iMaxBuyAblePoint)
			iCurQty = iMaxBuyAblePoint;

		Refresh();
	}

	public void OnClickMinPoint()
	{
		if (MinPointWG.GetState() == false)
			return;

		// Subtracts 10, clamped at 0; for example, 5 becomes 0.
		iCurQty -= 10;

		if (iCurQty < 0)
			iCurQty = 0;

		Refresh();
	}

	public void OnClickAddPoint()
	{
		// Gated by the same flag as the +10 button, since SetButtonState gives both the same
		// state.
		if (MaxPointWG.GetState() == false)
			return;

		++iCurQty;

		if (iCurQty >= iMaxBuyAblePoint)
			iCurQty = iMaxBuyAblePoint;

		Refresh();
	}

	public void OnClickSubPoint()
	{
		if (MinPointWG.GetState() == false)
			return;

		--iCurQty;

		if (iCurQty < 0)
			iCurQty = 0;

		Refresh();

	}

	/// <summary>
	/// Nothing is sent for a quantity of 0.
	/// </summary>
	public void OnClickBuy()
	{
		if (iCurQty <= 0)
			return;

		MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Buff_BuyPoint(iCurQty);
		OnClose();
	}

	public void OnClose()
	{
		SetActive(false);
	}

}
