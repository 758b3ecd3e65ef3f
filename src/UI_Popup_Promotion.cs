/*
 * Shows a popup for the player's current arena tier. Open activates it, sets the tier sprite and
 * fills both labels from the tier's reward entry.
 */
using UnityEngine;

public class UI_Popup_Promotion : CachingMonoBehaviour
{
    [UnityEngine.SerializeField] private UILabel _Label_TearName;
    [UnityEngine.SerializeField] private UISprite _Sprite_Tear;
    [UnityEngine.SerializeField] private UILabel _Label_Promotion;

    protected override void OnDestroy()
    {
        _Label_TearName = null;
        _Sprite_Tear = null;
        _Label_Promotion = null;

        base.OnDestroy();
    }

    public void Open()
    {
        SetActive(true);

        byte nCurrTearLevel = MonoSingleton<Info_Manager>.instance.Arena.ArenaTear;

        MonoSingleton<Info_Manager>.instance.Reward.SetTearImg(_Sprite_Tear, nCurrTearLevel);

        // Tiers count from 1, so tier 3 reads entry 2.
        Info_Reward.SArenaReward tearData = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[nCurrTearLevel - 1];

        _Label_TearName.text = tearData.TearName;
        // The promotion label is the tier name followed by the text for key Arena42.
        _Label_Promotion.text = string.Format($"{tearData.TearName}{MonoSingleton<Info_Manager>.instance.String.GetString("Arena42")}");
    }

    public void Close()
    {
        SetActive(false);
    }
}
