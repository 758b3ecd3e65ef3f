/*
 * Shows the arena demotion popup for the player's current tier. Open sets the tier image, looks up
 * the tier's reward entry to fill the tier name, and builds the demotion message from that name
 * plus a localized suffix. Close just hides the popup.
 */
using UnityEngine;
using SRNet;
public class UI_Popup_Demotion : CachingMonoBehaviour {

	#region StringText
	[SerializeField]
	private UILabel _Label_TearName;		//티어 이름 라벨
    #endregion StringText

    #region Image
    [SerializeField]
    private UISprite _Sprite_Tear;          //티어 이미지
    #endregion Image

    #region BtnText
    [SerializeField]
	private UILabel		_Label_Demotion;	//강등 라벨텍스트

	#endregion BtnText

	protected override void OnDestroy() {
		_Label_TearName = null;
        _Sprite_Tear = null;
		_Label_Demotion = null;
		
		base.OnDestroy();

	}

	#region function for button
	public void Open() {

		SetActive( true );

		//티어이미지, 강등 티어명, 기존 티어처리
		byte TierImage = MonoSingleton<Info_Manager>.instance.Arena.ArenaTear;
		MonoSingleton<Info_Manager>.instance.Reward.SetTearImg( _Sprite_Tear, TierImage );
		// Tier numbers start at 1 while the reward list starts at 0, so tier 3 reads entry 2.
		Info_Reward.SArenaReward data = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[TierImage -1];
		_Label_TearName.text = data.TearName;

		_Label_Demotion.text = string.Format( data.TearName + MonoSingleton<Info_Manager>.instance.String.GetString( "Arena39" ) );

	}

	public void Close() {

		SetActive( false );

	}
	#endregion
}
