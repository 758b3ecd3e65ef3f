/*
 * Drives the attendance button for users whose type is not EXISTING. Each state check also
 * relayouts the button: it moves to one of two inspector positions depending on whether the
 * level-pack button is shown, picks the "new" or "return" sprite and label, and shows or hides
 * itself. Clicking it in the On state sends the new-user attendance request.
 */
using UnityEngine;

public class NewbieButton : StateButton
{
    [SerializeField]
    UISprite Sprite_new;
    [SerializeField]
    UISprite Sprite_return;
    [SerializeField]
    UILabel Label_name;

    /// <summary>
    /// Local positions used when the linked LvPackButton is visible or hidden, keeping the two
    /// buttons from overlapping.
    /// </summary>
    [SerializeField]
    Vector3 lvPackageOnPos;

    [SerializeField]
    Vector3 lvPackageOffPos;

    /// <summary>
    /// Must be assigned; CheckStateMethod calls it for every non-EXISTING user.
    /// </summary>
    [SerializeField]
    LvPackButton lvPackBtn;

    protected override void EnableEvent()
    {
        base.EnableEvent();
    }

    protected override bool CheckStateMethod()
    {
        // Every user type except EXISTING gets the button; NEW shows the new sprite, and any other
        // non-existing type shows the return sprite.
        if( MonoSingleton<Info_Manager>.instance.User._userType != SRNet.DEF_USER_TYPE.EXISTING )
        {
            bool bCheck = lvPackBtn.isCheckToShowButton();
            // Follows LvPackButton.isCheckToShowButton: on-position while that button is shown,
            // off-position once both packs are complete.
            Vector3 moveOffset = bCheck == true ? lvPackageOnPos : lvPackageOffPos;
            cachingTR.localPosition = moveOffset;

            string sMsgId = string.Empty;
            bool bisDisplayNew = MonoSingleton<Info_Manager>.instance.User._userType == SRNet.DEF_USER_TYPE.NEW;

            if (bisDisplayNew == true)
                sMsgId = "Attenance12";
            else
                sMsgId = "Attenance17";

            MonoSingleton<Info_Manager>.instance.String.SetLabelLocalization(Label_name, sMsgId);

            Sprite_new.SetActive(bisDisplayNew);
            Sprite_return.SetActive(!bisDisplayNew);

            SetActive(true);
        }
        else
        {
            SetActive(false);
        }

        // The state equals the GameObject's own active flag, so a shown button is On and a hidden
        // one is Off.
        return cachingGO.activeSelf;
    }

    protected override void OnStateClickEvent()
    {
        // Only On-state clicks send a request; OffStateClickEvent does nothing.
        Singleton<SRNet.NetManager_GS>.instance.Send_Req_NewUser_Attendance();
    }

    protected override void OffStateClickEvent()
    {
        // nothing
    }
}
