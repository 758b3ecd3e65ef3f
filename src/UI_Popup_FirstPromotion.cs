/*
 * Shows the first-promotion reward popup. Open reads the promotion reward and the current arena
 * tier, and then sets the tier image and tier name. It writes the Dia and ArenaCoin amounts, each
 * converted by Util.ConvNumberToStringWithComma, between a localized item name and a localized
 * suffix. Close hides the popup.
 */
using UnityEngine;
using SRNet;

public class UI_Popup_FirstPromotion : CachingMonoBehaviour {
	#region StringText
	[SerializeField]
	private UILabel		_Label_TearName;					//최초승급 티어명	
	[SerializeField]
	private UILabel		_Label_Dia;							//다이아 보상 정보
	[SerializeField]
	private UILabel		_Label_Coin;                        //코인 보상 정보
    #endregion StringText

    [SerializeField]
    private UISprite _Sprite_Tear;						    //티어이미지

	protected override void OnDestroy() {
		_Label_TearName = null;
        _Sprite_Tear = null;
		_Label_Dia      = null;
		_Label_Coin     = null;

        base.OnDestroy();

	}

	#region function for button
	public void Open() {

		SetActive( true );

		//보상정보 가져오기
		Info_Arena.sPromotionItem data = MonoSingleton<Info_Manager>.instance.Arena.GetPromotionItem();

		//현재 티어
		byte Teariconnum = MonoSingleton<Info_Manager>.instance.Arena.ArenaTear;
		//티어이미지
		MonoSingleton<Info_Manager>.instance.Reward.SetTearImg( _Sprite_Tear, Teariconnum );
		//티어명
		Info_Reward.SArenaReward tear = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[Teariconnum -1 ];
		// The name comes from the reward entry at index tier minus one, the same 1-based lookup as
		// the demotion popup uses; tier 1 reads entry 0.
		_Label_TearName.text = tear.TearName;

		//보상 텍스트 처리
		string _dia = Util.ConvNumberToStringWithComma(data.Dia);
		string _coin = Util.ConvNumberToStringWithComma(data.ArenaCoin);

        // Each label is joined as the item name, a space, the converted amount and the suffix, and
        // the whole string is then passed to string.Format as the format text.
        _Label_Dia.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name1") + " " + _dia + MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
        _Label_Coin.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name3") + " " + _coin + MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
	}

	public void Close () {

		SetActive( false );

	}
	#endregion
}
