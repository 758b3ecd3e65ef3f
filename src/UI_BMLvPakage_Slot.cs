/*
 * Fills one slot of a level-package list with a step label showing the required user level and
 * whether it is met, the reward item's icon and name with quantity, and a receive button.
 * SetLvPackageSlot runs the steps in a fixed order: SetStepLabel reports whether the user's level
 * reaches the step, that result and the server's bought flag set btnState, and SetBtn reads
 * btnState, so it has to run last. A click sends the stored slot index to the level-package popup.
 */
using UnityEngine;
using System.Text;

public class UI_BMLvPakage_Slot : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel Label_Step;
	[SerializeField]
	private UILabel Label_Name;
	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UILabel Label_Btn;
	[SerializeField]
	private GameObject btnGO;

	[SerializeField]
	private UIButton recieveBtn;
	[SerializeField]
	private UISprite recieveBtnSprite;

	private enum EPACKAGE_SLOT_STATE : byte
	{
		DIABLE = 0,
		ONSTEP,
		RECIEVED,
	};

	private EPACKAGE_SLOT_STATE	btnState = EPACKAGE_SLOT_STATE.DIABLE;

	private byte bySlot = 0;

	protected override void OnDestroy()
	{
		Label_Step = null;
		Label_Name = null;
		Tex_Item = null;
		Label_Btn = null;
		btnGO = null;

		recieveBtn = null;
		recieveBtnSprite = null;

		base.OnDestroy();
	}

	public void SetLvPackageSlot(bool bIsBuyProduct, Info_Market.EPRODUCT_TYPE provideType, ref Info_Market.Cash_ProductItem data, ref SRNet.TPackage_ProductInfo netData)
	{
		bySlot = netData.bySlot;

		bool bIsSetlabel = SetStepLabel(bIsBuyProduct, provideType, ref data);

		// A slot already bought on the server is RECIEVED whatever the level; otherwise it is
		// ONSTEP only when SetStepLabel found the level reached.
		if (netData.IsBuy())
			btnState = EPACKAGE_SLOT_STATE.RECIEVED;
		else
			btnState = bIsSetlabel ? EPACKAGE_SLOT_STATE.ONSTEP : EPACKAGE_SLOT_STATE.DIABLE;

		data.SetProductItemIcon(Tex_Item);

		SetStepItemName(ref data);

		SetBtn(bIsBuyProduct, ref netData);
	}

	bool SetStepLabel(bool bIsBuyProduct, Info_Market.EPRODUCT_TYPE provideType, ref Info_Market.Cash_ProductItem data)
	{
		StringBuilder step = new StringBuilder();

		int iMyValue = 0;
		switch(provideType)
		{
		case Info_Market.EPRODUCT_TYPE.USER_LEVEL :
			step.AppendLine(Info_String.FormatLevelString(data.iValue));
			iMyValue = MonoSingleton<Info_Manager>.instance.User.GetLevel();
			break;
		}

		// Only USER_LEVEL fills iMyValue; for any other type it stays 0. Example: user level 25
		// against iValue 30 gives false.
		bool bIsComplete = iMyValue >= data.iValue;

		// While the package is not bought, the "Mission4" text and white colour are used whatever
		// the level; "Shop30" and gray mark only unreached steps of a bought package.
		string str = MonoSingleton<Info_Manager>.instance.String.GetString(bIsComplete || !bIsBuyProduct ? "Mission4" : "Shop30" );
		step.Append(str);

		Label_Step.text = step.ToString();
		Label_Step.color = bIsComplete || !bIsBuyProduct ? Color.white : (Color)new Color32(160, 160, 160, 255);

		return bIsComplete;
	}

	void SetStepItemName(ref Info_Market.Cash_ProductItem data)
	{
		Info_Item.Master_Item itemInfo = null;
		// If the item lookup fails, Label_Name keeps whatever text it had before.
		if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(data.iItemPID, out itemInfo))
		{
			string strName = MonoSingleton<Info_Manager>.instance.String.GetString(itemInfo.Name);
			Label_Name.text = string.Format("{0} {1}", strName, Util.ConvNumberToStringWithComma(data.iQty));
		}
	}

	void SetBtn(bool bIsBuyProduct, ref SRNet.TPackage_ProductInfo netData)
	{
		// When the package is not bought the button is hidden and its text and colours are left
		// unchanged.
		btnGO.SetActive(bIsBuyProduct);
		if(bIsBuyProduct)
		{
			string strForm = netData.IsBuy() ? "Mission8" : "Mail4";
			Label_Btn.text = MonoSingleton<Info_Manager>.instance.String.GetString(strForm);

			// Only ONSTEP enables the button; RECIEVED and DIABLE both leave it disabled and
			// grayed.
			bool b = btnState == EPACKAGE_SLOT_STATE.ONSTEP;

			recieveBtn.enabled = b;
			recieveBtnSprite.color = b ? Color.white : new Color(0.4f, 0.4f, 0.4f, 1f);
			Label_Btn.color = b ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
		}
	}

	public void OnClickRecieve()
	{
		MonoSingleton<UI_PopupManager>.instance.BMLvPackage_Popup.Send_Req_UserCash_LevelUp_Package_Recv(bySlot);
	}
}
