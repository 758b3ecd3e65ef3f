/*
 * Drives a toggled icon list for the platform achievement and leaderboard services. OnOpenClose
 * flips bButtonState. Opening needs SPBase.AccountInterlock to return true; it then shows the
 * background and the list and fades the list in. Closing hides the background at once and fades
 * the list out, and InitAni deactivates the list when that tween finishes. The other two buttons
 * log an in-app activity, then open the achievements or leaderboard UI.
 */
using UnityEngine;

public class UI_GPGAndGameCenterInfo : CachingMonoBehaviour {
    private bool bButtonState;

    [SerializeField]
    private GameObject googlePlayGameIcon;
    [SerializeField]
    private GameObject gameCenterIcon;
    [SerializeField]
    private GameObject IconListGO;
    [SerializeField]
    private TweenAlpha twIconList;
    [SerializeField]
    private GameObject backgroundGO;
    [SerializeField]
    private UISprite bg;

    private DG.Tweening.Sequence DotweenSequence;


    void Awake()
    {
        twIconList.enabled = false;
        backgroundGO.SetActive(false);
        IconListGO.SetActive(false);
        googlePlayGameIcon.SetActive(true);
    }

    protected override void OnDestroy()
    {
        googlePlayGameIcon = null;
        gameCenterIcon = null;
        twIconList = null;
        IconListGO = null;
        backgroundGO = null;
        bg = null;

        base.OnDestroy();
    }



    public void OnOpen()
    {
        bButtonState = true;
        backgroundGO.SetActive(true);
        IconListGO.SetActive(true);
        twIconList.ResetToBeginning ();
        // The empty callback replaces InitAni, so when the fade-in finishes the list is not
        // hidden.
        twIconList.SetOnFinished (() => {});
        twIconList.from = 0f;
        twIconList.to = 1f;

        twIconList.PlayForward ();
	}

    public void OnClose()
    {
        bButtonState = false;
       
        backgroundGO.SetActive(false);
        twIconList.ResetToBeginning ();
        twIconList.SetOnFinished (InitAni);
        twIconList.from = 1f;
        twIconList.to = 0f;
        
        twIconList.PlayForward ();
    }

    void InitAni ( )
    {
        IconListGO.SetActive(false);
        twIconList.enabled = false;
    }

	public void OnOpenClose()
	{
		if (bButtonState)
			OnClose ();
		else if (MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.AccountInterlock ())
			OnOpen ();
	}
	
	public void OnAchievement()
	{
		// Both buttons log the same leaderboard activity key.
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PluginLeaderBoard);
		MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.ShowAchievementsUI ();
	}
	
	public void OnLeaderBoard()
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PluginLeaderBoard);
		MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.ShowLeaderboardUI ();
	}
}
