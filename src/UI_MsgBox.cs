/*
 * Shows a popup message box described by a UI_MsgBoxManager.SMSGBox record. Init or
 * openPermissionMsgBox stores the record in sMsgBox, and applyMsgBoxData pushes it through render
 * queue, position, size, text, buttons, dimming, open tween and box type before showing the
 * object. Button clicks go through ButtonEvent or LeftButtonEvent to DoCloseButtonEvent, which
 * closes the box and then runs the stored callback. A tween's forward finish leads to
 * CloseAnimation, which plays it in reverse and then ends in CloseThisMsgBox. The static s_This
 * lets OpenPermissionMsg reach the one instance registered by InitForPermissionMsg.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class UI_MsgBox : UI_Button
{
    #region Struct
    /// <summary>
    /// Pairs one button with its label, and every method null-checks its own reference. Because
    /// this is a struct held directly in fields, calls such as Release act on the field itself; a
    /// copy taken into a local would clear only the copy.
    /// </summary>
    [System.Serializable]
    struct BUTTON_OBJECT
    {
        [SerializeField] private UIButton uiBtn;
        [SerializeField] private UILabel uiLabel;
        public void Release()
        {
            uiBtn = null;
            uiLabel = null;
        }
        public void SetActive(bool bActive)
        {
            if (null != uiBtn)
                uiBtn.SetActive(bActive);
        }
        public void SetLabel(string stringPID)
        {
            if (null != uiLabel)
                Info_String.SetLabelString(uiLabel, stringPID);
        }
        /// <summary>
        /// Shows the button, then replaces all onClick handlers with the single callback, so
        /// opening the box again never stacks handlers.
        /// </summary>
        public void SetEventDelegate(EventDelegate.Callback eventCB)
        {
            SetActive(true);
            if (null != uiBtn)
            {
                uiBtn.onClick.Clear();
                uiBtn.onClick.Add( new EventDelegate(eventCB) );
            }
        }
        public void ClearEventDelegates()
        {
            if (null != uiBtn)
                uiBtn.onClick.Clear();
        }
    }
    #endregion // Struct

    #region Variable
    [SerializeField] private UIPanel panel_This;
    [SerializeField] private UISprite Background;

    [SerializeField] private UISprite Sprite_Alpha;

    [SerializeField] private UISprite Sprite_Title;
    [SerializeField] private UILabel Label_Title;

    [SerializeField] private UIPanel Panel_Text;
    [SerializeField] private UILabel Label_Content;

    [SerializeField] private BoxCollider contentBox;

    [SerializeField] private Transform ButtonRoot;

    [SerializeField] private BUTTON_OBJECT Button_OK;
    [SerializeField] private BUTTON_OBJECT Button_Yes;
    [SerializeField] private BUTTON_OBJECT Button_No;
    [SerializeField] private BUTTON_OBJECT Button_Click;

    /// <summary>
    /// The record currently shown. The click handlers, CloseAnimation and DeleteAnimation all read
    /// it later, so it must be assigned before applyMsgBoxData runs.
    /// </summary>
    private UI_MsgBoxManager.SMSGBox sMsgBox;

    /// <summary>
    /// Set after every OpenAnimation and cleared only by CloseThisMsgBox. While it is true, an open
    /// reuses a tween component still left on the object instead of beginning a new one.
    /// </summary>
    private bool bIsPlay = false;

    private bool _isDoEventProcessing = false;          // MsgBox 오픈 후, DoCloseButtonEvent() 호출 중이었는가
    private bool _isMessageReInitedJustNow = false;     // 메세지 박스가 Re-Init 되었는가?
    #endregion // Variable

    protected override void OnDestroy()
    {
        // Clears the static only when it points at this instance, so destroying some other box
        // does not unhook the registered permission box.
        if (s_This == this)
            s_This = null;
        panel_This = null;
        Background = null;
        Sprite_Alpha = null;
        Sprite_Title = null;
        Label_Title = null;
        Panel_Text = null;
        Label_Content = null;
        contentBox = null;
        ButtonRoot = null;
        Button_OK.Release();
        Button_Yes.Release();
        Button_No.Release();
        Button_Click.Release();

        base.OnDestroy();
    }

    public void Init(UI_MsgBoxManager.SMSGBox _sMsgBoxInfo, Transform _parent)
    {
        Transform trans = cachingTR;

        // Assigning the parent keeps the world transform, so the local scale is reset to 1. Local
        // position is set later from the record.
        trans.parent = _parent;
        trans.localScale = Vector3.one;

        this.sMsgBox = _sMsgBoxInfo;
        this.applyMsgBoxData();
    }


    #region Permission Dialog

    /// <summary>
    /// The one instance registered for permission dialogs, or null when none is registered.
    /// </summary>
    static UI_MsgBox s_This = null;

    public void InitForPermissionMsg()
    {
        // Registers and hides this instance. It must run before OpenPermissionMsg can show
        // anything.
        s_This = this;
        SetActive( false );
    }

    public static void OpenPermissionMsg(string strContent, string strBtnL, string strBtnR, UI_MsgBoxManager.MSGBOX_EVENT funcL, UI_MsgBoxManager.MSGBOX_EVENT funcR)
    {
        // With no registered instance, funcL runs at once as if the left button had been pressed,
        // and funcR is never called.
        if( null != s_This )
        {
            s_This.openPermissionMsgBox(strContent, strBtnL, strBtnR, funcL, funcR);
        }
        else
        {
            if (null != funcL)
                funcL();
        }
    }

    public void openPermissionMsgBox(string strContent, string strBtnL, string strBtnR, UI_MsgBoxManager.MSGBOX_EVENT funcL, UI_MsgBoxManager.MSGBOX_EVENT funcR)
    {
        // Builds a fixed record: a 600x400 centred NETWORK box with half-alpha dimming, no
        // animation and two buttons. strBtnL and funcL go to the left (No) button, and strBtnR and
        // funcR go to the right (Yes) button.
        UI_MsgBoxManager.SMSGBox msgBox = new UI_MsgBoxManager.SMSGBox();
        msgBox.iWidth = 600;
        msgBox.iHeight = 400;
        msgBox.iPosX = 0;
        msgBox.iPosY = 0;                    
        msgBox.IsOnAlpha = true;
        msgBox.fAlphaValue = 0.5f;  
        msgBox.eAnimation_Type = UI_MsgBoxManager.EANIMATION_TYPE.NONE;
        msgBox.vec_Ani_From = Vector3.zero;      
        msgBox.vec_Ani_To = Vector3.zero;        
        msgBox.fDuration = 0.3f;        
        msgBox.eMsg_Type = UI_MsgBoxManager.EMSG_TYPE.TEXT_CONTENT;
        msgBox.strContent = strContent;
        msgBox.strTitle = string.Empty;
        msgBox.strButtonLeft = strBtnL;
        msgBox.strButtonRight = strBtnR;
        msgBox.eBox_Type = UI_MsgBoxManager.EBOX_TYPE.NETWORK;      
        msgBox.fToastTime = 0;          
        msgBox.eButton_Type = UI_MsgBoxManager.EBUTTON_TYPE.TWOBUTTON;           
        msgBox.delegate_RightEvent = funcR;       
        msgBox.delegate_LeftEvent = funcL;        
        this.sMsgBox = msgBox;
        this.applyMsgBoxData();
    }

    #endregion // Permission Dialog


    #region Function
    public void CallCloseEvent()
    {
        // OK and CLICK take the right-callback path, while YES_NO and TWOBUTTON take the left
        // path. NONE and any other type do nothing.
        switch(sMsgBox.eButton_Type)
        {
        case UI_MsgBoxManager.EBUTTON_TYPE.OK:
            ButtonEvent();
            break;
        case UI_MsgBoxManager.EBUTTON_TYPE.YES_NO:
            LeftButtonEvent();
            break;
        case UI_MsgBoxManager.EBUTTON_TYPE.CLICK:
            ButtonEvent();
            break;
        case UI_MsgBoxManager.EBUTTON_TYPE.TWOBUTTON:
            LeftButtonEvent();
            break;
        }
    }

    private void applyMsgBoxData()
    {
        // Order matters. SetMsgBoxSize reads the text panel it has just resized, and the open
        // tween starts only after the layout is set. SetActive comes last, so the box appears
        // fully configured.
        this.SetPanelRenderQ(sMsgBox.eBox_Type);                       
        this.SetMsgBoxPosition(sMsgBox.iPosX, sMsgBox.iPosY);
        this.SetMsgBoxSize(sMsgBox.iPosX, sMsgBox.iPosY, sMsgBox.iWidth, sMsgBox.iHeight);
        this.SetMsg(sMsgBox.eMsg_Type);
        this.SetButton(sMsgBox.eButton_Type);
        this.SetAlpha(sMsgBox.IsOnAlpha, sMsgBox.fAlphaValue);
        this.OpenAnimation(sMsgBox.eAnimation_Type, sMsgBox.vec_Ani_From, sMsgBox.vec_Ani_To, sMsgBox.fDuration);
        this.SetBoxType(sMsgBox.eBox_Type, sMsgBox.fToastTime);

        // When a button callback is running on this same box and it re-inits the box, the flag is
        // raised. The next click on the new content is then swallowed once in DoCloseButtonEvent.
        if (true == _isDoEventProcessing)
            _isMessageReInitedJustNow = true;

        SetActive( true );
    }


    //Active SetPanel Render Queue
    private void SetPanelRenderQ(UI_MsgBoxManager.EBOX_TYPE _eType)
    {
        // Active Panel Render Queue
        switch (_eType)
        {
        // BOX, BOX_2 and NETWORK use queues 7000/7100, and TOAST uses 7500/7600, so a toast draws
        // above the other boxes. Each text panel sits 100 above its own box. Other types keep the
        // previous values.
        case UI_MsgBoxManager.EBOX_TYPE.BOX:
        case UI_MsgBoxManager.EBOX_TYPE.BOX_2:
        case UI_MsgBoxManager.EBOX_TYPE.NETWORK:
            panel_This.startingRenderQueue = 7000;
            Panel_Text.startingRenderQueue = 7100;
            break;
        case UI_MsgBoxManager.EBOX_TYPE.TOAST:
            panel_This.startingRenderQueue = 7500;
            Panel_Text.startingRenderQueue = 7600;
            break;
        }

        // The text panel shares the box's sorting order and sits 10 depth levels above it, so the
        // text draws over the background.
        Panel_Text.sortingOrder = panel_This.sortingOrder;
        Panel_Text.depth = panel_This.depth + 10;
    }

    // 박스의 크기를 설정한다
    void SetMsgBoxSize(int _iPosX, int _iPosY, int _width, int _height)
    {
        // Backgroud-콘텐츠 박스 조정
        Background.SetDimensions(_width, _height);
        // 텍스트 Clipping 영역 조절
        Panel_Text.SetRect(_iPosX, _iPosY, _width - 50, _height/2 );

        // For a 600x400 box, the text rect requested is 550 by 200. The label then takes the
        // resulting clip width minus 8 (542 if the clip is 550) and the full clip height.
        if (null != Label_Content)
        {
            Vector4 vecTextClipRange = Panel_Text.finalClipRegion;

            // 콘텐츠 라벨 크기 재설정
            Label_Content.width = (int)vecTextClipRange.z - 8;         // 위아래 Clipping 사이즈 빼기
            Label_Content.height = (int)vecTextClipRange.w;
        }
    }

    // 박스의 위치를 설정한다
    void SetMsgBoxPosition(int _iPosX, int _iPosY)
    {
        // Position is in the parent's local space, in whole units.
        cachingTR.localPosition = new Vector3(_iPosX, _iPosY, 0.0f);
    }

    //Set Alpha
    void SetAlpha(bool _IsOn, float _fAlpha = 1)
    {
        // Keeps the sprite's RGB and replaces only the alpha, then shows or hides the dimming
        // sprite.
        Sprite_Alpha.color = new Color(Sprite_Alpha.color.r, Sprite_Alpha.color.g, Sprite_Alpha.color.b, _fAlpha);
        Sprite_Alpha.gameObject.SetActive(_IsOn);
    }

    // 메시지 박스 Action을 한다
    private void OpenAnimation(UI_MsgBoxManager.EANIMATION_TYPE _type, Vector3 _fFrom, Vector3 _fTo, float fDuration = 0.5f)
    {
        // The first open of each kind uses Begin, sets from and to explicitly, plays forward and
        // routes the finish to CloseAnimation. For ALPHA, only the x components of the vectors are
        // used as from and to.
        UITweener tw = null;

        switch (_type)
        {
        case UI_MsgBoxManager.EANIMATION_TYPE.SCALE:
            // A tween component left from an earlier open is rewound and re-enabled with the from,
            // to, duration and finish handler it already holds. The _fFrom, _fTo and fDuration
            // passed in now are not applied.
            if(true == bIsPlay && null != cachingGO.GetComponent<TweenScale>())
            {
                tw = cachingGO.GetComponent<TweenScale>();
                tw.ResetToBeginning();
                tw.enabled = true;
            }
            else
            {
                TweenScale twS = TweenScale.Begin(cachingGO, fDuration, _fFrom);
                twS.from = _fFrom;
                twS.to = _fTo;
                twS.PlayForward();
                twS.SetOnFinished(CloseAnimation);
            }
            break;
        case UI_MsgBoxManager.EANIMATION_TYPE.ALPHA:
            if(true == bIsPlay && null != cachingGO.GetComponent<TweenAlpha>())
            {
                tw = cachingGO.GetComponent<TweenAlpha>();
                tw.ResetToBeginning();
                tw.enabled = true;
            }
            else
            {
                TweenAlpha twA = TweenAlpha.Begin(cachingGO, fDuration, 0.0f);
                twA.from = _fFrom.x;
                twA.to = _fTo.x;
                twA.PlayForward();
                twA.SetOnFinished(CloseAnimation);
            }
            break;
        case UI_MsgBoxManager.EANIMATION_TYPE.POSITION:
            if(true == bIsPlay && null != cachingGO.GetComponent<TweenPosition>())
            {
                tw = cachingGO.GetComponent<TweenPosition>();
                tw.ResetToBeginning();
                tw.enabled = true;
            }
            else
            {
                TweenPosition twPos = TweenPosition.Begin(cachingGO, fDuration, _fFrom);
                twPos.from = _fFrom;
                twPos.to = _fTo;
                twPos.PlayForward();
                twPos.SetOnFinished(CloseAnimation);
            }
            break;
        }

        // Set even for NONE, where no tween is touched.
        bIsPlay = true;
    }
    private void CloseAnimation()
    {
        // Runs when the forward tween ends. It retargets the finish handler to CloseThisMsgBox,
        // sets the tween delay to fToastTime and plays the tween backward. If the component is
        // missing, nothing happens and the box stays open.
        switch (sMsgBox.eAnimation_Type)
        {
        case UI_MsgBoxManager.EANIMATION_TYPE.SCALE:
            {
                TweenScale tw = cachingGO.GetComponent<TweenScale>();
                if (null == tw)
                    break;

                tw.SetOnFinished(CloseThisMsgBox);
                tw.delay = sMsgBox.fToastTime;
                tw.PlayReverse();
            }
            break;
        case UI_MsgBoxManager.EANIMATION_TYPE.ALPHA:
            {
                TweenAlpha tw = cachingGO.GetComponent<TweenAlpha>();
                if (null == tw)
                    break;

                tw.SetOnFinished(CloseThisMsgBox);
                tw.delay = sMsgBox.fToastTime;
                tw.PlayReverse();
            }
            break;
        case UI_MsgBoxManager.EANIMATION_TYPE.POSITION:
            {
                TweenPosition tw = cachingGO.GetComponent<TweenPosition>();
                if (null == tw)
                    break;
                
                tw.SetOnFinished(CloseThisMsgBox);
                tw.delay = sMsgBox.fToastTime;
                tw.PlayReverse();
            }
            break;
        }
    }

    // 아니메이션 컴포넌트 삭제
    private void DeleteAnimation()
    {
        // Removes the tween component of the record's animation type, so the next open creates a
        // fresh one with Begin. It reads sMsgBox, so the record must still be the one that started
        // the tween.
        switch (sMsgBox.eAnimation_Type)
        {
        case UI_MsgBoxManager.EANIMATION_TYPE.SCALE:
            Destroy(cachingGO.GetComponent<TweenScale>());
            break;
        case UI_MsgBoxManager.EANIMATION_TYPE.ALPHA:
            Destroy(cachingGO.GetComponent<TweenAlpha>());
            break;
        case UI_MsgBoxManager.EANIMATION_TYPE.POSITION:
            Destroy(cachingGO.GetComponent<TweenPosition>());
            break;
        }
    }

    // 박스의 콘텐츠를 설정한다
    void SetMsg(UI_MsgBoxManager.EMSG_TYPE _type)
    {
        // TITLE empties the content text but leaves its label active. TEXT_CONTENT hides the title
        // sprite and empties its text.
        switch (_type)
        {
        case UI_MsgBoxManager.EMSG_TYPE.TITLE:
            SetTitle(sMsgBox.strTitle, sMsgBox.iHeight);
            ClearContent();
            break;
        case UI_MsgBoxManager.EMSG_TYPE.TEXT_CONTENT:
            ClearTitle();
            SetContent(sMsgBox.strContent);
            break;
        case UI_MsgBoxManager.EMSG_TYPE.TITLE_AND_TEXT:
            SetTitle(sMsgBox.strTitle, sMsgBox.iHeight);
            SetContent(sMsgBox.strContent);
            break;
        }
    }

    void ClearTitle()
    {
        Sprite_Title.SetActive(false);
        Label_Title.text = string.Empty;
    }

    // 박스 타이틀에 텍스트를 설정한다
    void SetTitle(string strTitle, int iHeight)
    {
        Sprite_Title.SetActive(true);
        // Places the title at half the box height above the centre. For example, 400 >> 1 gives
        // 200, the top edge.
        Sprite_Title.cachedTransform.localPosition = new Vector3(0, iHeight>>1, 0);
        Label_Title.text = strTitle;
    }

    // 콘텐츠 영역에 텍스트를 설정한다
    void SetContent(string strContent)
    {
        // Only a box with no buttons has its text panel moved back to the origin. Otherwise the
        // panel keeps its current position.
        if(sMsgBox.eButton_Type == UI_MsgBoxManager.EBUTTON_TYPE.NONE)
            Panel_Text.cachedTransform.localPosition = Vector3.zero;

        Label_Content.SetActive(true);
        Label_Content.cachedTransform.localPosition = Vector3.zero;
        Label_Content.text = strContent;
    }

    /// <summary>
    /// Empties the text without hiding the label.
    /// </summary>
    public void ClearContent()
    {
        Label_Content.text = string.Empty;
    }

    // 박스의 버튼 종류를 설정한다
    void SetButton(UI_MsgBoxManager.EBUTTON_TYPE _type)
    {
        // 버튼의 위치 조절
        ButtonRoot.localPosition = new Vector3(0, -(sMsgBox.iHeight / 2 - 70 /* << Height가 일치하지 않는다고 함. 임의의 값을 맞춰줌 */));

        // ButtonRoot is first placed at Y = -(iHeight/2 - 70), which is -130 for a height of 400.
        // Every button is then hidden, and each case shows only the buttons it binds.
        Button_OK.SetActive(false);
        Button_Yes.SetActive(false);
        Button_No.SetActive(false);
        // The full-box Click button is hidden here. Only the types with their own
        // event bind it, which shows it again.
        Button_Click.SetActive(false);

        switch(_type)
        {
        case UI_MsgBoxManager.EBUTTON_TYPE.OK:
            // SetEventDelegate also shows the button. Its label key is strButtonRight, or "Popup3"
            // when that is null or empty.
            Button_OK.SetEventDelegate(ButtonEvent);
            string strUsedStr = string.IsNullOrEmpty(sMsgBox.strButtonRight) ? "Popup3" : sMsgBox.strButtonRight;
            Button_OK.SetLabel(strUsedStr); 
            break;
        case UI_MsgBoxManager.EBUTTON_TYPE.YES_NO:
            // Uses fixed label keys. Yes takes the right callback through ButtonEvent, and No
            // takes the left callback through LeftButtonEvent.
            Button_Yes.SetActive(true);
            Button_No.SetActive(true);
            Button_No.SetLabel("Popup4");
            Button_Yes.SetLabel("Popup3");
            Button_Yes.SetEventDelegate(ButtonEvent);
            Button_No.SetEventDelegate(LeftButtonEvent);
            break;
        case UI_MsgBoxManager.EBUTTON_TYPE.CLICK:
            Button_Click.SetEventDelegate(ButtonEvent);
            break;
        // No button is shown, so the box closes only through its tween or an outside call.
        case UI_MsgBoxManager.EBUTTON_TYPE.NONE:
            break;
        case UI_MsgBoxManager.EBUTTON_TYPE.TWOBUTTON:
            // Labels come from the record: strButtonLeft goes on No and strButtonRight on Yes.
            Button_Yes.SetActive(true);
            Button_No.SetActive(true);
            Button_No.SetLabel(sMsgBox.strButtonLeft);
            Button_Yes.SetLabel(sMsgBox.strButtonRight);
            Button_Yes.SetEventDelegate(ButtonEvent);
            Button_No.SetEventDelegate(LeftButtonEvent);
            break;
        }
    }
    
    /// <summary>
    /// The confirm path. It always goes through DoCloseButtonEvent, which closes the box even when
    /// the right callback is null.
    /// </summary>
    void ButtonEvent()
    {
        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "MsgBox OK Click\n");

        // 팝업 함수가 있으면 호출한다
        DoCloseButtonEvent(sMsgBox.delegate_RightEvent);
    }

    void LeftButtonEvent()
    {
        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "MsgBox Cancel Click\n");
        // With no left callback, the box closes through CloseThisMsgBox, which also removes the
        // tween component and clears bIsPlay. This path skips the re-init check.
        if ( null == sMsgBox.delegate_LeftEvent )
        {
            CloseThisMsgBox();
        }
        else
        {
            // 팝업 함수가 있으면 호출한다
            DoCloseButtonEvent(sMsgBox.delegate_LeftEvent);
        }
    }

    void DoCloseButtonEvent(UI_MsgBoxManager.MSGBOX_EVENT eventFunc)
    {
        // 메세지 박스가 Re-Init 되면서 바뀌었다면 이벤트를 실행하지 않는다
        if (true == _isMessageReInitedJustNow)
        {
            _isMessageReInitedJustNow = false;
            Debug.Log("Message Box : Test");
        }
        // 이벤트 함수가 null이 아니고, 메세지박스가 Re-Init 되지 않았다면 정상적으로 처리
        else
        {
            // Closes before invoking, so a callback that reopens this same box is not closed again
            // afterwards. The flag marks the call window for applyMsgBoxData.
            this.closeMsgBoxByPopupMgr();

            if (null != eventFunc)
            {
                _isDoEventProcessing = true;
                eventFunc();
                _isDoEventProcessing = false;
            }
        }
    }

    void closeMsgBoxByPopupMgr()
    {
        // Through the popup manager, closing is requested for this record's box type. Without a
        // manager instance, the box is simply hidden.
        if (null != MonoSingleton<UI_PopupManager>.instance)
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.CloseMsgBox(sMsgBox.eBox_Type);
        else
            this.DoCloseMsgBox();
    }

    /// <summary> 메세지 박스 안의 버튼 이벤트를 호출하지 않고 메세지 박스를 닫는다 </summary>
    public void DoCloseMsgBox()
    {
        // Hides the box without running callbacks or touching the tween state.
        SetActive( false );
    }

    void CloseThisMsgBox()
    {
        // Resets the tween state first, so the next open begins new tweens instead of reusing
        // removed ones.
        bIsPlay = false;
        DeleteAnimation();

        this.closeMsgBoxByPopupMgr();
    }

    // 박스의 종류를 설정한다
    void SetBoxType(UI_MsgBoxManager.EBOX_TYPE _type, float _fToastTime = 0)
    {
        // BOX disables the content collider. TOAST also disables the BoxCollider on the box
        // itself, so the toast stops taking clicks. Nothing here re-enables either collider, so
        // they stay as last set for BOX_2 and NETWORK.
        switch(_type)
        {
        case UI_MsgBoxManager.EBOX_TYPE.BOX:
            contentBox.enabled = false;
            break;
        case UI_MsgBoxManager.EBOX_TYPE.TOAST:
            contentBox.enabled = false;
            cachingGO.GetComponent<BoxCollider>().enabled = false;
            break;
        }
    }
    #endregion // Function
}
