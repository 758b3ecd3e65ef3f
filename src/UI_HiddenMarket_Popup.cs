/*
 * Shows a notice that the hidden or black market has opened and clears the matching Market flag.
 * Each opened type is pushed onto a list used as a stack, so closing one notice shows the previous
 * type again. The popup really closes only when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_HiddenMarket_Popup : PopupBase
{
	public enum EMESSAGE_TYPE : byte
	{
		HIDDEN_MARKET,
		BLACK_MARKET,

		END,
	}

	private Transform trans_This;
	private UISprite Sprite_Market;
	private UILabel Label_Text;

	private List<EMESSAGE_TYPE> lstHiddenMarket = new List<EMESSAGE_TYPE>();

	void Awake()
	{
		this.trans_This = this.transform;
		// Child widgets are found by name once and cached.
		this.Sprite_Market = this.trans_This.FindChild("Sprite_Market").GetComponent<UISprite>();
		this.Label_Text = this.trans_This.FindChild("Label_Text").GetComponent<UILabel>();
		base.gameObject.SetActive(false);
	}

	protected override void OnDestroy()
	{
		this.trans_This = null;
		this.Sprite_Market = null;
		this.Label_Text = null;
		Util.ListDeleteAll(lstHiddenMarket);
		base.OnDestroy();
	}
	
	public void OpenPopup(EMESSAGE_TYPE _type, bool _sDontSave = false)
	{
		// Re-showing from ClosePopup passes true, so the type isn't pushed a second time.
		if (_sDontSave == false)
			lstHiddenMarket.Add(_type);

		switch (_type)
		{
			case EMESSAGE_TYPE.HIDDEN_MARKET:
				this.Sprite_Market.GetComponent<UIWidget>().SetDimensions(122, 125);
				this.Sprite_Market.spriteName = "icon_market_mysteriousshop";
				MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Text, "Market16");

				if (MonoSingleton<Info_Manager>.instance.Market.IsOnHiddenMarket == true)
					MonoSingleton<Info_Manager>.instance.Market.IsOnHiddenMarket = false;
				break;

			case EMESSAGE_TYPE.BLACK_MARKET:
				this.Sprite_Market.GetComponent<UIWidget>().SetDimensions(120, 118);
				this.Sprite_Market.spriteName = "icon_market_blackmarket";
				MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Text, "Market14");

				if (MonoSingleton<Info_Manager>.instance.Market.IsOnBlackMarket == true)
					MonoSingleton<Info_Manager>.instance.Market.IsOnBlackMarket = false;
				break;
		}

		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		base.gameObject.SetActive(true);
	}

	public override void ClosePopup()
	{
		// Example: with [HIDDEN_MARKET, BLACK_MARKET], closing removes BLACK_MARKET and re-shows
		// the hidden market notice; the next close empties the list and closes the popup.
		this.lstHiddenMarket.RemoveAt(this.lstHiddenMarket.Count - 1);

		if (this.lstHiddenMarket.Count != 0)
		{
			this.OpenPopup(this.lstHiddenMarket[this.lstHiddenMarket.Count - 1], true);
		}
		else
		{
			base.ClosePopup();
		}
	}
}
