/*
 * Shows the battle bonus points received after a match, along with the user's running bonus total.
 * It also places an optional button that leads to the roulette.
 */
using UnityEngine;

public class UI_RecvBattleBonusPoint_Popup : PopupBase
{

    #region public

    public void Open(int iRecvBattleBonusPoint)
    {
        Info_Manager infoMng = MonoSingleton<Info_Manager>.instance;

        string strResultMsg;
        // A positive amount names the matched opponent and the points. Zero or less uses a
        // separate fixed message.
        if (0 < iRecvBattleBonusPoint)
        {
            string msgFormat = infoMng.String.GetString("Roulette8");
            // The NGUI markup colors the text: [ffcc00]…[-] sets the color, and [b]…[/b] bolds the
            // points. The "Roulette8" template takes the nick as {0} and the points as {1}.
            string strNick = string.Format("[ffcc00]{0}[-]", infoMng.Friend.GetMatchUserNick());
            string strPoint = string.Format("[b][ffcc00]{0}[-][/b]", iRecvBattleBonusPoint);
            strResultMsg = string.Format(msgFormat, strNick, strPoint);
        }
        else
        {
            strResultMsg = infoMng.String.GetString("Roulette11");
        }

        Label_Result.text = strResultMsg;
        Label_BattlePoint.text = infoMng.User.GetRouletteBattleBonusPointAsString();

        bool bEnableRoulettePlay = infoMng.User.IsEnableRoulettePlay();
        Transform okBtnTr = Button_OK.cachedTransform;
        Vector3 okBtnPos = okBtnTr.localPosition;
        // The OK button moves to a different x when the roulette button is shown beside it, and to
        // ButtonOKPosX_Alone otherwise.
        okBtnPos.x = (true == bEnableRoulettePlay ? ButtonOKPosX_WithRoulette : ButtonOKPosX_Alone);
        okBtnTr.localPosition = okBtnPos;

        Button_Roulette.SetActive(bEnableRoulettePlay);

        this.SetActive(true);
    }

    public void OnClickOK()
    {
        ClosePopup();
    }

    public void OnClickGoToRoullet()
    {
        // The popup closes before the result manager opens the roulette.
        ClosePopup();
        MonoSingleton<ResultManager>.instance.OnClickRoulette();
    }
    #endregion

    #region private, protected

    protected override void OnDestroy()
    {
        Label_Result = null;
        Label_BattlePoint = null;
        Button_OK = null;
        Button_Roulette = null;
        base.OnDestroy();
    }
    #endregion

    #region Properties

    #endregion

    #region private var
    [SerializeField]
    private UILabel Label_Result;

    [SerializeField]
    private UILabel Label_BattlePoint;

    [SerializeField]
    private UIButton Button_OK;

    [SerializeField]
    private GameObject Button_Roulette;

    [SerializeField]
    private int ButtonOKPosX_Alone;

    [SerializeField]
    private int ButtonOKPosX_WithRoulette = -140;
    #endregion //private var
}
