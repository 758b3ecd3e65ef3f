/*
 * Shows the guild's buff list and buff points. Opening the tab refreshes the point labels, fetches
 * the buff list and sizes the scroll to it, and each cell is filled from that list by index.
 * Refresh redraws the points, then lets the base decide between rebuilding and redrawing the
 * scroll.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Main_Tab_Buffs : UI_Guild_Main_Tab
{
    [SerializeField] UILabel Lable_TotalPoint;
    [SerializeField] UILabel Lable_UsablePoint;
    [SerializeField] UIButton Button_BuyBuffPoint;
    [SerializeField] UI_Guild_Buff_Tooltip _uiBuffTooltip;

    List<Info_Guild.PlayerGuildBuff> _lstGuildBuff;
    /// <summary>
    /// Holds the buy button's original tween target, saved in Init so RefreshBuffPoint can restore
    /// it after clearing it for the disabled state; Init must run before the first refresh.
    /// </summary>
    GameObject btnBuffPointwGO;

    public override void Init()
    {
        base.Init();

        btnBuffPointwGO = Button_BuyBuffPoint.tweenTarget;
        _uiBuffTooltip.SetActive(false);
    }

    protected override void OnDestroy()
    {
        Lable_TotalPoint = null;
        Lable_UsablePoint = null;
        Button_BuyBuffPoint = null;
        _uiBuffTooltip = null;

        if( _lstGuildBuff != null )
        {
            _lstGuildBuff.Clear();
            _lstGuildBuff = null;
        }

        base.OnDestroy();
    }

    protected override int getScrollDataCount()
    {
        // The list is null before the tab first opens and after destroy, and either case counts as
        // zero rows.
        return _lstGuildBuff == null ? 0 : _lstGuildBuff.Count;
    }

    protected override void onOpenTab()
    {
        _uiBuffTooltip.SetActive(false);
        RefreshBuffPoint();

        _lstGuildBuff = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildBuffList();
        _uiScrollPanel.SetData(_lstGuildBuff.Count);
    }

    protected override void setSlotData(UIScrollCell uiCell, int idxItem)
    {
        UI_Guild_Main_Slot_Buff scrollSlot = uiCell as UI_Guild_Main_Slot_Buff;
        if(scrollSlot == null)
            return;

        if(idxItem >= 0 && idxItem < _lstGuildBuff.Count)
        {
            scrollSlot.SetBuff(_lstGuildBuff[idxItem]);
        }
    }

    public override void Refresh()
    {
        RefreshBuffPoint();

        base.Refresh();
    }

    void RefreshBuffPoint()
    {
        SRNet.SMyGuild myGuildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
        int iUsedPoint    = myGuildInfo.iBuffSkillPoint_Used;
        int iUsablePoint  = myGuildInfo.iBuffSkillPoint;

        // Used points are shown against a fixed 300.
        Lable_TotalPoint.text   = string.Format("{0}/{1}", iUsedPoint, 300);

        string stringGuild87 = MonoSingleton<Info_Manager>.instance.String.GetString("Guild87");
        Lable_UsablePoint.text  = string.Format("{0}: {1}", stringGuild87, iUsablePoint);

        // Without manage permission the button is disabled and its tween target cleared, so it
        // gives no press feedback; with permission the saved target is put back.
        Button_BuyBuffPoint.SetState(MonoSingleton<Info_Manager>.instance.Guild.IsGuildManagePermission() ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
        Button_BuyBuffPoint.tweenTarget = Button_BuyBuffPoint.state == UIButtonColor.State.Normal ? btnBuffPointwGO : null;
    }

    public void OnClickBuyBuffPoint()
    {
        // A disabled button still reaches this handler, so the missing permission is reported with
        // a toast.
        if(Button_BuyBuffPoint.state == UIButtonColor.State.Disabled)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg269", 0.5f);
            return;
        }

        bool bTrySend;
        int iDonateAmount = MonoSingleton<Info_Manager>.instance.Guild.GetNeedDonateForBuyBuffPoint(out bTrySend);
        // A positive amount opens the purchase popup when bTrySend is true and shows a toast
        // otherwise; zero or less shows a different toast.
        if(0 < iDonateAmount)
        {
            if(bTrySend)
                MonoSingleton<PanelManager>.instance.Guild.m_Guild_Joined.m_Main.OpenBuyBuffPointPopup();
            else
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast62", 0.5f);
        }
        else
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild93", 0.5f);
    }

    
}
