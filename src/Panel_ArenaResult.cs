/*
 * Fills the arena result panel from the finish reply. It shows a win or lose banner with a
 * time-over overlay, the tier image and rank, the previous and new arena scores, an animated arrow
 * with the signed score change, and the reward slots. The new score is the stored arena point plus
 * the reply's added points. Each reward slot shows the reward at the same index, and slots past
 * the reward count or with a quantity of zero or less are hidden. Each reward is also applied to
 * local user or item data while it is displayed.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Panel_ArenaResult : Panel_Result_WithTotalDamage
{
    // < @! Editor Set
    [SerializeField]
    private UISprite _Sprite_Result_Win = null;
    [SerializeField]
    private UISprite _Sprite_Result_Lose = null;

    [SerializeField]
    private UISprite _Sprite_Result_TimeOver = null;

    [SerializeField]
    private UISprite _Sprite_Tear = null;

    [SerializeField]
    private UILabel _Label_PrevScore = null;
    [SerializeField]
    private UILabel _Label_NowScore = null;
    [SerializeField]
    private UISprite _Sprite_ArrowUpDown = null;
    [SerializeField]
    private UILabel _Label_Score = null;

    [SerializeField]
    private UILabel _Label_Empty = null;    // 아레나 보상이 없을때 표시
    [SerializeField]
    private UI_ArenaRank _uiArenaRank = null;

    [SerializeField]
    private UI_Arena_RewardItemSlot[] _RewardSlot = null;

    protected override void OnDestroy()
    {
        _Sprite_Result_Win = null;
        _Sprite_Result_Lose = null;
        _Sprite_Result_TimeOver = null;
        _Sprite_Tear = null;
        _Label_PrevScore = null;
        _Label_NowScore = null;
        _Sprite_ArrowUpDown = null;
        _Label_Score = null;
        _Label_Empty = null;
        _RewardSlot = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Rotates the arrow for a point loss.
    /// </summary>
    readonly Vector3 ROT180 = new Vector3(0f, 0f, 180f);
    /// <summary>
    /// The arrow bobs by this offset from its current position: upward for a gain, downward for a
    /// loss.
    /// </summary>
    readonly Vector3 WIN_POS = new Vector3(0f, 10f, 0f);
    readonly Vector3 LOSE_POS = new Vector3(0f, -10f, 0f);

    readonly Color32 WIN_COLOR = new Color32(139, 248, 0, 255);
    readonly Color32 LOSE_COLOR = new Color32(255, 0, 0, 255);

	private void SetResultSprite ( Def.EGAME_MODE_RESULT resultType )
	{
		// Any result other than SUCCESS, TIMEOVER included, shows the lose sprite; TIMEOVER also
		// turns on its own overlay.
		bool bWin = (resultType == Def.EGAME_MODE_RESULT.SUCCESS);	// Win 이미지 Act 상태 가져오기

		_Sprite_Result_Win.SetActive( bWin );
		_Sprite_Result_Lose.SetActive( !bWin );

        UISprite spr = bWin ? _Sprite_Result_Win : _Sprite_Result_Lose;
        // Only the banner that is visible gets its language sprite converted.
        MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(spr);

        if ( resultType == Def.EGAME_MODE_RESULT.TIMEOVER )
		{
			_Sprite_Result_TimeOver.SetActive( true );
            MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(_Sprite_Result_TimeOver);
		}
		else
		{
			_Sprite_Result_TimeOver.SetActive( false );
		}
	}

	public override void Recv_Rpy_Arena_Finish ( Def.EGAME_MODE_RESULT resultType, SRNet.Rpy_Arena_Finish rpy )
	{
		SetResultSprite( resultType );

        MonoSingleton<Info_Manager>.instance.Reward.SetTearImg(_Sprite_Tear, MonoSingleton<Info_Manager>.instance.Arena.ArenaTear);

        _Label_PrevScore.text = Util.ConvNumberToStringWithComma(MonoSingleton<Info_Manager>.instance.Arena.ArenaPoint);
        // For example, a stored 1,200 with +35 shows 1,235; the stored point itself is not changed
        // here.
        _Label_NowScore.text = Util.ConvNumberToStringWithComma(MonoSingleton<Info_Manager>.instance.Arena.ArenaPoint + rpy.iArenaAddPoint);

        byte tear = MonoSingleton<Info_Manager>.instance.Arena.ArenaTear;
        // Tier 0 shows no rank; tier n reads reward entry n-1, so tiers count from 1.
        if (tear > 0)
        {
            Info_Reward.SArenaReward arenaReward = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[(int)tear - 1];
            _uiArenaRank.SetRank(arenaReward.TearNumber);
        }

        int iArenaPoint = rpy.iArenaAddPoint;

		if( iArenaPoint > 0 )
		{
			_Sprite_ArrowUpDown.cachedTransform.localEulerAngles = Vector3.zero;
			_Sprite_ArrowUpDown.color = WIN_COLOR;

			Vector3 posTo = _Sprite_ArrowUpDown.cachedTransform.localPosition + WIN_POS;

			// A one-second eased move repeated without end (-1 loops), so it restarts from the
			// start position on each loop.
			_Sprite_ArrowUpDown.cachedTransform.DOLocalMove( posTo, 1, false )
				.SetEase( Ease.OutCubic )
				.SetLoops( -1 );
        }
		else if( iArenaPoint < 0 )
		{
			_Sprite_ArrowUpDown.cachedTransform.localEulerAngles = ROT180;
			_Sprite_ArrowUpDown.color = LOSE_COLOR;

			Vector3 posTo = _Sprite_ArrowUpDown.cachedTransform.localPosition + LOSE_POS;

			_Sprite_ArrowUpDown.cachedTransform.DOLocalMove( posTo, 1, false )
				.SetEase( Ease.OutCubic )
				.SetLoops( -1 );
        }
		else
		{
			// With no change in points the arrow is hidden entirely.
			_Sprite_ArrowUpDown.cachedGameObject.SetActive( false );
		}

        // Gains get an explicit plus sign; losses already carry their minus sign, and zero shows
        // as 0.
        if (iArenaPoint > 0)
        {
            _Label_Score.text = string.Format("+{0}", iArenaPoint);
        }
        else
        {
            _Label_Score.text = iArenaPoint.ToString();
        }

        List<SRNet.SItem> winReward = rpy.lstWinReward;

        // An empty reward list shows the empty-reward label, and the loop below then hides every
        // slot.
        if ( winReward.Count <= 0 )
        {
            _Label_Empty.SetActive(true);
        }

        int slotLen = _RewardSlot.Length;
        int rewaryLen = winReward.Count;
        for (int i = 0; i < slotLen; i++ )
        {
            UI_Arena_RewardItemSlot slot = _RewardSlot[i];
            // Slot i shows reward i; for example, with 4 slots and 2 rewards, slots 2 and 3 are
            // hidden.
            if (rewaryLen > i)
            {
                SRNet.SItem reward = winReward[i];
                // A quantity of zero or less hides the slot and skips applying that reward.
                if (reward.iQty <= 0)
                {
                    slot.SetActive(false);
                    continue;
                }


                int iPlusQty = 0;
                // Daily Mission 일 경우 인벤에 넣어주는게아니라 미션 갯수를 증가 
                if (reward.lUID <= 0)
                {                    
                    iPlusQty = reward.iQty;
                    MonoSingleton<Info_Manager>.instance.User.AddNoneItemData(reward.iPID, iPlusQty);
                }
                else
                {
                    iPlusQty = MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(reward); // 겉모습만 갱신요청하는 내부적 체크 / 실제 서버 데이터 받은 처리 / InGameItem은 여기선 무관
                    MonoSingleton<Info_Manager>.instance.Item.SetHaveItem(reward);
                }

                Debug.LogFormat("<color=#ff00ffff>[RewardItem] : [{0}]-ItemPID:{1}, -ItemQty:{2}, -DeltaQty:{3}", i, reward.iPID, reward.iQty, iPlusQty);
                // The slot shows the computed delta, not the quantity in the reply.
                slot.SetRewardItemSlot(reward.iPID, iPlusQty);
            }
            else
            {
                slot.SetActive(false);
            }
        }

    }
}
