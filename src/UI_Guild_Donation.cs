/*
 * Fills the guild donation panel with the gold cost and guild points of four donation grades, and
 * sends a donation request when a grade button is clicked. The label arrays are indexed 0 to 3,
 * while the guild info table is looked up by grade 1 to 4, so index i maps to grade i+1.
 */
using UnityEngine;

public class UI_Guild_Donation : CachingMonoBehaviour
{
    private const int iMaxGrade = 4;
#pragma warning disable 649
    [SerializeField]
    private UILabel[] Label_Donation_Cost = new UILabel[iMaxGrade];
    [SerializeField]
    private UILabel[] Label_Donation_Point = new UILabel[iMaxGrade];
#pragma warning restore 649

    protected override void OnDestroy()
    {
        Label_Donation_Cost = null;
        Label_Donation_Point = null;

        base.OnDestroy();
    }

    public void OpenDonation()
    {
        Info_String cs_String = MonoSingleton<Info_Manager>.instance.String;
        
        for (byte i = 0; i < iMaxGrade; ++i)
        {
            // Grade is i+1, so label slot 0 shows grade 1 and slot 3 shows grade 4.
            Info_Guild.Master_GuildDonation sInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildDonationInfo((byte)(i + 1));

            string strGold = Util.ConvNumberToStringWithComma(sInfo.iDonationGold);

            // The formatted gold figure and a string key go to SetLabel as one '+'-joined text.
            cs_String.SetLabel(Label_Donation_Cost[i], string.Format("{0}+Guild24", strGold));
            cs_String.SetLabel(Label_Donation_Point[i], string.Format("{0}+Guild97", sInfo.iGivePoint));
        }
        gameObject.SetActive(true);
    }

    public void CloseDonation()
    {
        SetActive(false);
    }

    public void OnClickDonation(GameObject _gButton)
    {
        // The grade index comes from the button name suffix: "Button_Donation_2" gives 2, which is
        // grade 3. A suffix that is not a number makes Convert.ToInt32 throw.
        int _iType = System.Convert.ToInt32(_gButton.name.Replace("Button_Donation_", string.Empty));
        Info_Guild.Master_GuildDonation sInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildDonationInfo((byte)(_iType + 1));

        // With too little gold the buy-gold popup opens and nothing is sent; gold exactly equal to
        // the cost passes.
        if (sInfo.iDonationGold > MonoSingleton<Info_Manager>.instance.User.sUser.Gold)
        {
            MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(null);
            return;
        }

        SRNet.NetManager_GS cs_Net = Singleton<SRNet.NetManager_GS>.instance;
        SRNet.SMyGuild sInfoGuild = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
        cs_Net.Send_Req_Guild_Donate(sInfoGuild.sGuild.lGuildNo, (byte)(_iType + 1));
    }
}
