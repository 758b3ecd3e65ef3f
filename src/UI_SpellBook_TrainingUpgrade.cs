/*
 * Training panel body: shows exp within the summoner's tier, gold and crystal costs against what
 * the player holds, and the class name, and passes the next spell to the next-spell view. A train
 * button checks funds, disables both buttons and sends the request. The reply reruns
 * refreshUpgradeInfo with effects on, and the buttons return only when the next-spell chain calls
 * onTrainEfxPlayDone. With no next spell left, they stay disabled and a popup returns to the main
 * list.
 */
using UnityEngine;

public class UI_SpellBook_TrainingUpgrade : CachingMonoBehaviour
{

    [SerializeField]
    private UI_SpellBook_TrainingNextSpell _nextSpell;
    [SerializeField]
    private UILabel Label_Class;
    
    [SerializeField]
    private UIProgressBar Bar_Exp;
    [SerializeField]    
    private UILabel Label_NowExp;
    [SerializeField]    
    private UILabel Label_NeedExp;

    [SerializeField]
    private UILabel Label_CostGold;
    [SerializeField]
    private UILabel Label_CostElement;
    [SerializeField]
    private UILabel Label_HaveQty;

    [SerializeField]
    private UIButton Button_Upgrade;
    [SerializeField]
    private UIButton Button_Upgrade10;
    
    private UI_SpellBook_SummonerData _dataTrainRef;

    private int _iCostGold;
    private int _iCostElement;

    private int _iHaveGold;
    private int _iHaveGrystalQty;
    
    #region MonoBehaviour Functions
    protected override void OnDestroy()
    {
        _nextSpell = null;
        Label_Class = null;
        Bar_Exp = null;
        Label_NowExp = null;
        Label_NeedExp = null;
        Label_CostGold = null;
        Label_CostElement = null;
        Label_HaveQty = null;
        Button_Upgrade = null;
        Button_Upgrade10 = null;
        _dataTrainRef = null;
        base.OnDestroy();
    }
    #endregion

    #region public interface
    public void OnClosePanel()
    {
        if ( _nextSpell != null ) {
            _nextSpell.OnClosePanel();
        }
    }

    public void SetData( UI_SpellBook_SummonerData data )
    {
        SetActive( true );
        _dataTrainRef = data;

        refreshUpgradeInfo( false );
    }

    private void refreshUpgradeInfo( bool bRecvUpgrade )
    {
        Info_Manager infoMgr = Info_Manager.instance;

        Info_Spell.Master_SummonExp masterInfo = _dataTrainRef.infoSummonExp;
        // Exp within the tier: total exp 1,250 in a tier starting at 1,000 shows 250.
        int iCurrExp = _dataTrainRef.iSummonTrainExp - masterInfo.iCom_StartExp;

        Label_NeedExp.text = string.Format( "/ {0}" , Util.ConvNumberToStringWithComma( masterInfo.iEndExp - masterInfo.iStartExp ) );
        Label_NowExp.text = Util.ConvNumberToStringWithComma( iCurrExp );

        _iCostGold = masterInfo.iGoldCost;
        _iCostElement = masterInfo.iCrystalCost;

        _iHaveGold = infoMgr.User.sUser.Gold;
        _iHaveGrystalQty = infoMgr.Item.GetHaveItemQty( Info_Item.EITEM_TYPE.Crystal , 0 );

        Util.SetLabelTextAsSortOfMoney( Label_CostGold, _iCostGold );
        // Red when the held amount is below a single training's cost.
        setLableQtyColor( Label_CostGold , _iHaveGold , _iCostGold ); 

        Label_CostElement.text = Util.ConvNumberToStringWithComma(_iCostElement);
        setLableQtyColor( Label_CostElement , _iHaveGrystalQty , _iCostElement );

        infoMgr.String.SetLabel( Label_HaveQty , string.Format( "(+Spell11+:{0})" , Util.ConvNumberToStringWithComma( _iHaveGrystalQty ) ) );

        Label_Class.text = _dataTrainRef.summonerClassName;
        // Fill ratio over the tier's iCom_ bounds: with a tier from 1,000 to 2,000 and 250 gained,
        // the bar reads 0.25.
        Bar_Exp.value = (float)iCurrExp / (float)( masterInfo.iCom_EndExp - masterInfo.iCom_StartExp );

        // Without a next-spell view, the end step runs at once so the buttons are still restored.
        if ( _nextSpell != null ) {
            _nextSpell.SetData( _dataTrainRef.infoNextOpenSpell , bRecvUpgrade , onTrainEfxPlayDone );
        } else {
            onTrainEfxPlayDone();
        }
    }

    private void setLableQtyColor( UILabel lblQty , int iHaveQty , int iNeedQty )
    {
        lblQty.color = ( iHaveQty < iNeedQty ? Color.red : Color.white );
    }

    private void resetTrainButtonState( bool bEnable )
    {
        if ( Button_Upgrade != null ) {
            Button_Upgrade.isEnabled = bEnable;
        }

        if ( Button_Upgrade10 != null ) {
            Button_Upgrade10.isEnabled = bEnable;
        }
    }

    public void OnTrain()
    {
        onTrainButtonClick( 1 , SRNet.DEF_SPELL.DEF_SPELL_TRAIN_TRY_1 );
    }

    public void OnTrainTen()
    {
        onTrainButtonClick( 10 , SRNet.DEF_SPELL.DEF_SPELL_TRAIN_TRY_10 );
    }

    /// <summary>
    /// Both checks scale the cost by the number of tries: with a cost of 300 gold, ten tries need
    /// 3,000. A shortfall shows a toast and sends nothing.
    /// </summary>
    private void onTrainButtonClick( int iTimes , SRNet.DEF_SPELL reqType )
    {
        if( _iHaveGold < ( _iCostGold * iTimes ) )
        {
            UI_PopupManager.instance.MSGBOX.OpenToastMsg( "Toast52" );
            return;
        }

        if( _iHaveGrystalQty < ( _iCostElement * iTimes ) )
        {
            UI_PopupManager.instance.MSGBOX.OpenToastMsg( "Toast53" );
            return;
        }

        // The buttons stay disabled until onTrainEfxPlayDone, so they cannot send another request
        // while the effects play.
        resetTrainButtonState( false );
        _dataTrainRef.Send_Req_Spell_Train( (byte)reqType );
    }
    #endregion

    #region Call event
    public void Recv_Rpy_Spell_Train()
    {
        refreshUpgradeInfo( true );
    }

    private void onTrainEfxPlayDone()
    {
        // No next spell means nothing left to unlock here, so the buttons stay off and the popup
        // leads back to the main list.
        bool bEnable = ( _dataTrainRef.infoNextOpenSpell != null );

        resetTrainButtonState( bEnable );

        if ( bEnable == false )
        {
            UI_PopupManager.instance.OpenSimpleBoxMsg( "Popup83" , doReturnToMain );
        }
    }

    private void doReturnToMain()
    {
        //-ReturnMain.
        PanelManager.instance.SpellBook.OpenMainList();
    }
    #endregion

}
