/*
 * Shows dialog boxes (character portrait, name and text) and pointer effects over the UI from a
 * manager that survives scene loads and clones its template children into the scene's UIAnchor.
 * Callers open a dialog by template PID through OpenDialog, which dispatches on the template type
 * to the normal, bubble, explain or effect-only opener, or they call those openers directly. Each
 * opener hides the other dialogs and fills the chosen one through SetDialogBox. It then either
 * schedules an automatic OnClickDialog or starts a coroutine that keeps a bubble and the
 * DialogEffect on a moving target. Every opener, OnClickDialog and CloseDialog cancel the pending
 * timer and stop all coroutines, so only one dialog flow runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class DialogManager : MonoSingleton<DialogManager>
{
    /// <summary>
    /// Parameterless callback type, used both for the click that advances or closes a dialog and
    /// for the skip button.
    /// </summary>
    public delegate void onClickDialog();
    /// <summary>
    /// Base for the three dialog layouts. A subclass's DefaultObjectInit caches the label, name box
    /// and portrait widgets under its root, and SetDialogBox writes content into them, calling the
    /// subclass hook after each write so the hook sees the new value. Every subclass indexes its
    /// two-entry offset arrays with (byte)_mDirection, so only directions that cast to 0 or 1 are
    /// in range; other values throw IndexOutOfRangeException.
    /// </summary>
    public abstract class DialogSystem
    {
        protected Transform trans_Root;
        protected Transform trans_TexChar;
        protected GameObject go_Name;
        protected UILabel Label_Text;
        protected UILabel Label_Name;
        protected UITexture Tex_Char;
        /// <summary>
        /// Stored by SetDialogBox before any hook runs; the hooks read it to choose the left or
        /// right layout.
        /// </summary>
        protected Info_Dialog.EDIALOG_DIRECTION _mDirection;
        public abstract void DefaultObjectInit(Transform trans);
        protected abstract void SetCharTextureState();
        protected abstract void SetNameLabelState();
        protected abstract void SetDialogLabelState();
        /// <summary>
        /// Reports false rather than throwing once Dispose has cleared trans_Root.
        /// </summary>
        public bool activeSelf { get { return trans_Root != null ? trans_Root.gameObject.activeSelf : false; } }
        public Transform trDialog { get { return trans_Root; } }

        /// <summary>
        /// Maps a layout type to its subclass. Any other type, including BUBBLE_CLICK and
        /// EFFECT_ONLY, yields null, so InitDialogSystem registers instances only for NORMAL,
        /// BUBBLE_BUTTON and EXPLAIN.
        /// </summary>
        public static DialogSystem CreateDialog(Transform trans, Info_Dialog.EDIALOG_TYPE type)
        {
            DialogSystem sys = null;

            switch (type)
            {
                case Info_Dialog.EDIALOG_TYPE.NORMAL:
                    sys = new NormalDialog(trans);
                    break;
                case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:
                    sys = new BubbleDialog(trans);
                    break;
                case Info_Dialog.EDIALOG_TYPE.EXPLAIN:
                    sys = new ExplainDialog(trans);
                    break;
            }
            return sys;
        }
        /// <summary>
        /// Drops the cached widget references without destroying the GameObjects; SetActive and
        /// SetDialogBox would then fail on the null fields.
        /// </summary>
        public void Dispose()
        {
            trans_Root = null;
            trans_TexChar = null;
            go_Name = null;
            Label_Text = null;
            Label_Name = null;
            Tex_Char = null;
        }

        /// <summary>
        /// Each setter assigns its content before its hook runs. SetNameLabelState, for example,
        /// decides whether to show the name box by reading the label text it has just been given,
        /// so an empty name string hides the box.
        /// </summary>
        public void SetDialogBox(Info_Dialog.EDIALOG_DIRECTION direction, string nameStrID, string dialogStrID, Texture texChar)
        {
            _mDirection = direction;
            SetCharTexture(texChar);
            SetName(nameStrID);
            SetDialog(dialogStrID);
        }
        public void SetActive(bool bActive)
        {
            trans_Root.gameObject.SetActive(bActive);
        }
        /// <summary>
        /// A null texture is logged and the old texture stays, but the hook still runs, so the
        /// portrait is still moved and mirrored for the new direction.
        /// </summary>
        void SetCharTexture(Texture texChar)
        {
            if (texChar == null)
            {
                Debug.LogError("DialogManager Error : CharTexture method failed. input texture is null.");
            }
            else
            {
                Tex_Char.mainTexture = texChar;
            }

            SetCharTextureState();
        }
        void SetName(string name)
        {
            Label_Name.text = name;
            SetNameLabelState();
        }
        void SetDialog(string strText)
        {
            Label_Text.text = strText;
            SetDialogLabelState();
        }
    }
    /// <summary>
    /// Full-width layout with a fixed portrait position per side and a skip button; its text label
    /// never moves, so SetDialogLabelState is empty.
    /// </summary>
    class NormalDialog : DialogSystem
    {
        GameObject skipBtnGO;
        /// <summary>
        /// Portrait positions by direction: index 0 puts it at x -405, index 1 at x 405, both at y
        /// 50.
        /// </summary>
        Vector3[] arrVec =
        {
            new Vector3(-405f, 50),
            new Vector3(405f, 50)
        };

        public NormalDialog(Transform trans)
        {
            DefaultObjectInit(trans);
        }
        public override void DefaultObjectInit(Transform trans)
        {
            trans_Root = trans;
            Label_Text = trans_Root.FindChild("Label_Text").GetComponent<UILabel>();
            Label_Name = trans_Root.FindChild("Name_Box/Label_Name").GetComponent<UILabel>();
            Tex_Char = trans_Root.FindChild("Tex_Char").GetComponent<UITexture>() as UITexture;
            go_Name = trans_Root.FindChild("Name_Box").gameObject;
            trans_TexChar = Tex_Char.transform;
            skipBtnGO = trans_Root.FindChild("Btn_Skip").gameObject;
        }
        public void SetSkipBtn(bool bActive)
        {
            skipBtnGO.SetActive(bActive);
        }
        protected override void SetCharTextureState()
        {
            trans_TexChar.localPosition = arrVec[(byte)_mDirection];
            // The x scale is 1 - 2 * direction: direction 0 gives 1 and direction 1 gives -1,
            // mirroring the portrait when it sits on the right.
            trans_TexChar.localScale = new Vector3(1 - (byte)_mDirection * 2, 1, 1);
        }
        protected override void SetDialogLabelState()
        {
        }
        protected override void SetNameLabelState()
        {
            // The name box shows only for a non-empty name; this layout leaves its position fixed.
            go_Name.SetActive(Label_Name.text != string.Empty);
        }
    }
    /// <summary>
    /// Smaller layout placed beside a target object by SetBubbleDialogPos. Its root BoxCollider is
    /// disabled by OpenBubbleDialog_Button and enabled by OpenBubbleDialog_Click.
    /// </summary>
    class BubbleDialog : DialogSystem
    {
        /// <summary>
        /// Gap in local units kept between the bubble and the target in SetBubbleDialogPos.
        /// </summary>
        const float fPaddingX = 20;
        const float fPaddingY = 20;
        /// <summary>
        /// Half the Contents widget size, read once in DefaultObjectInit, so later changes to the
        /// widget size do not affect placement.
        /// </summary>
        float fHalfRectW;
        float fHalfRectH;

        BoxCollider box_Default;
        /// <summary>
        /// Per-direction offsets put the portrait on one side and the text and name box on the
        /// other; direction 0, for example, puts the portrait at x -178 and the text at x 113.
        /// </summary>
        Vector3[] arrTextureVec =
        {
            new Vector3(-178, 0),
            new Vector3(178, 0),
        };
        Vector3[] arrDialogVec =
        {
            new Vector3(113, 40),
            new Vector3(-113, 40),
        };
        Vector3[] arrNameVec =
        {
            new Vector3(134, 75),
            new Vector3(-134, 75)
        };

        public BubbleDialog(Transform trans)
        {
            DefaultObjectInit(trans);
        }
        public override void DefaultObjectInit(Transform trans)
        {
            trans_Root = trans;
            box_Default = trans_Root.GetComponent<BoxCollider>();
            // The collider size is forced to 2560 by 1440, overriding whatever the prefab set.
            box_Default.size = new Vector3(2560, 1440, 1);

            Transform trans_Content = trans_Root.FindChild("Contents");
            Label_Text = trans_Content.FindChild("Label_Text").GetComponent<UILabel>();
            Label_Name = trans_Content.FindChild("Name_Box/Label_Name").GetComponent<UILabel>();
            Tex_Char = trans_Content.FindChild("Tex_Char").GetComponent<UITexture>() as UITexture;
            go_Name = trans_Content.FindChild("Name_Box").gameObject;
            trans_TexChar = Tex_Char.transform;

            UIWidget widget = trans_Content.GetComponent<UIWidget>();
            fHalfRectW = widget.width / 2;
            fHalfRectH = widget.height / 2;
        }
        protected override void SetCharTextureState()
        {
            trans_TexChar.localPosition = arrTextureVec[(byte)_mDirection];
            trans_TexChar.localScale = new Vector3(1 - (byte)_mDirection * 2, 1, 1);
        }
        protected override void SetDialogLabelState()
        {
            Label_Text.transform.localPosition = arrDialogVec[(byte)_mDirection];
        }
        protected override void SetNameLabelState()
        {
            go_Name.transform.localPosition = arrNameVec[(byte)_mDirection];
            go_Name.SetActive(Label_Name.text != string.Empty);
        }
        /// <summary>
        /// Moves the root onto the target's world position, then shifts it in local space toward
        /// the parent's centre on each axis so the bubble sits beside the target instead of over
        /// it. Example with fHalfRectW 200, fHalfRectH 80 and a target size of 100 by 60 at local
        /// (300, 100): x becomes 300 - 200 + 50 - 20 = 130 and y becomes 100 - 80 - 30 - 20 = -30.
        /// OpenDialog passes a zero size, so only the half sizes and padding apply.
        /// </summary>
        public void SetBubbleDialogPos(Vector3 pivotWorldPos, Vector2 pivotObjectSize)
        {
            trans_Root.position = pivotWorldPos;
            // The local position is read after the world assignment so the sign tests compare
            // against the parent's origin.
            Vector3 vec_pos = trans_Root.localPosition;
            // An x of exactly 0 counts as the right side and shifts the bubble left.
            if (vec_pos.x >= 0)
            {
                vec_pos = new Vector3(vec_pos.x - fHalfRectW + pivotObjectSize.x / 2 - fPaddingX, vec_pos.y);
            }
            else
            {
                vec_pos = new Vector3(vec_pos.x + fHalfRectW - pivotObjectSize.x / 2 + fPaddingX, vec_pos.y);
            }

            // Unlike the x test, a y of exactly 0 counts as the lower side and shifts the bubble
            // up.
            if (vec_pos.y > 0)
            {
                vec_pos = new Vector3(vec_pos.x, vec_pos.y - fHalfRectH - pivotObjectSize.y / 2 - fPaddingY);
            }
            else
            {
                vec_pos = new Vector3(vec_pos.x, vec_pos.y + fHalfRectH + pivotObjectSize.y / 2 + fPaddingY);
            }

            trans_Root.localPosition = vec_pos;
        }
        /// <summary>
        /// Toggles only the root collider; the bubble openers set it before showing the bubble.
        /// </summary>
        public void SetBox(bool bOn)
        {
            box_Default.enabled = bOn;
        }
    }
    /// <summary>
    /// Layout whose whole Contents block also moves between two positions by direction, in addition
    /// to the portrait, text and name offsets.
    /// </summary>
    class ExplainDialog : DialogSystem
    {
        /// <summary>
        /// Set in the constructor after DefaultObjectInit and read only by SetDialogLabelState,
        /// which runs later from SetDialogBox.
        /// </summary>
        protected Transform trans_Contents;

        Vector3[] arrPosition =
        {
            new Vector3(-330, 210),
            new Vector3(330, 210),
        };
        Vector3[] arrTextureVec =
        {
            new Vector3(-197, 20),
            new Vector3(197, 20),
        };
        Vector3[] arrDialogVec =
        {
            new Vector3(67, 30),
            new Vector3(-67, 30),
        };
        Vector3[] arrNameVec =
        {
            new Vector3(98, 70),
            new Vector3(-98, 70)
        };

        public ExplainDialog(Transform trans)
        {
            DefaultObjectInit(trans);
            trans_Contents = trans.FindChild("Contents");
        }
        public override void DefaultObjectInit(Transform trans)
        {
            trans_Root = trans;

            Transform trans_Content = trans_Root.FindChild("Contents");
            Label_Text = trans_Content.FindChild("Label_Text").GetComponent<UILabel>();
            Label_Name = trans_Content.FindChild("Name_Box/Label_Name").GetComponent<UILabel>();
            Tex_Char = trans_Content.FindChild("Tex_Char").GetComponent<UITexture>() as UITexture;
            go_Name = trans_Content.FindChild("Name_Box").gameObject;
            trans_TexChar = Tex_Char.transform;
        }
        protected override void SetCharTextureState()
        {
            trans_TexChar.localPosition = arrTextureVec[(byte)_mDirection];
            trans_TexChar.localScale = new Vector3(1 - (byte)_mDirection * 2, 1, 1);
        }
        protected override void SetDialogLabelState()
        {
            Label_Text.transform.localPosition = arrDialogVec[(byte)_mDirection];
            // Moves the Contents block to x -330 for direction 0 or x 330 for direction 1, both at
            // y 210.
            trans_Contents.localPosition = arrPosition[(byte)_mDirection];
        }
        protected override void SetNameLabelState()
        {
            go_Name.transform.localPosition = arrNameVec[(byte)_mDirection];
            go_Name.SetActive(Label_Name.text != string.Empty);
        }
    }

    /// <summary>
    /// Set by each opener just before it fills its dialog: the template's type, or NORMAL for the
    /// manual opener.
    /// </summary>
    private Info_Dialog.EDIALOG_TYPE _lastOpenDialogType;

    /// <summary>
    /// True whenever the dictionary reference is non-null, regardless of how many entries it holds;
    /// the openers call InitDialogSystem only when it is false.
    /// </summary>
    bool bInit
    {
        get { return dialogSystem == null ? false : true; }
    }
    /// <summary>
    /// Wraps the cloned Effect object. The constructor caches its five child effects and hides the
    /// parent, OnEffect positions the parent and enables the children for one effect type, and
    /// OffEffect hides the parent again.
    /// </summary>
    public class DialogEffect
    {
        Transform trParent;
        GameObject goParent;

        GameObject goCircle;
        GameObject goFinger;
        GameObject goDrag;
        GameObject goCost;
        GameObject goAttribute;

        public DialogEffect(Transform trans)
        {
            trParent = trans;
            goParent = trParent.gameObject;
            goCircle = trParent.FindChild("efx_ui_touch_circle").gameObject;
            goFinger = trParent.FindChild("ui_aniFinger").gameObject;
            goDrag = trParent.FindChild("ui_drag_Finger").gameObject;
            goCost = trParent.FindChild("efx_ui_turto_Costbar").gameObject;
            goAttribute = trParent.FindChild("efx_Attribute").gameObject;

            // Starts hidden, so nothing shows until an opener calls OnEffect.
            goParent.SetActive(false);
        }
        public void Dispose()
        {
            trParent = null;
            goParent = null;
            goCircle = null;
            goFinger = null;
            goDrag = null;
            goCost = null;
            goAttribute = null;
        }

        /// <summary>
        /// The parent is shown for every type except NONE. Children are switched only in the listed
        /// cases, so NONE or any unlisted type leaves them as they were.
        /// </summary>
        public void OnEffect(Info_Dialog.EEFFECT_TYPE effect, Vector3 worldPos, Vector3 vec_center)
        {
            goParent.SetActive(effect != Info_Dialog.EEFFECT_TYPE.NONE);
            // Positioning runs before the switch, so the ATTRIBUTE case can overwrite it.
            SetPosition(worldPos, vec_center);
            switch (effect)
            {
                case Info_Dialog.EEFFECT_TYPE.CIRCLE:
                    goCircle.SetActive(true);
                    goFinger.SetActive(false);
                    goDrag.SetActive(false);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case Info_Dialog.EEFFECT_TYPE.DRAG_FINGER:
                    goCircle.SetActive(false);
                    goFinger.SetActive(false);
                    goDrag.SetActive(true);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case Info_Dialog.EEFFECT_TYPE.FINGER:
                    goCircle.SetActive(false);
                    goFinger.SetActive(true);
                    goDrag.SetActive(false);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case Info_Dialog.EEFFECT_TYPE.FINGER_AND_CIRCLE:
                    goCircle.SetActive(true);
                    goFinger.SetActive(true);
                    goDrag.SetActive(false);
                    goCost.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case Info_Dialog.EEFFECT_TYPE.COST:
                    goCost.SetActive(true);
                    goCircle.SetActive(false);
                    goFinger.SetActive(false);
                    goDrag.SetActive(false);
                    goAttribute.SetActive(false);
                    break;
                case Info_Dialog.EEFFECT_TYPE.ATTRIBUTE:
                    // ATTRIBUTE ignores the centre offset. A zero world position, as OpenDialog
                    // passes for an explain template with no target, puts the parent at local
                    // (-215, 40); any other position places it at worldPos unshifted.
                    if (worldPos == Vector3.zero)
                    {
                        trParent.localPosition = new Vector3(-215, 40);
                    }
                    else
                    {
                        trParent.position = worldPos;
                    }
                    goCost.SetActive(false);
                    goCircle.SetActive(false);
                    goFinger.SetActive(false);
                    goDrag.SetActive(false);
                    goAttribute.SetActive(true);
                    break;
            }
        }
        /// <summary>
        /// Hides only the parent, leaving the children's states for the next OnEffect to overwrite.
        /// </summary>
        public void OffEffect()
        {
            if (goParent == null)
            {
                Debug.LogError("DialogManager Error : Effect parent is null!!! WTF!");
            }
            else
            {
                goParent.SetActive(false);
            }
        }
        /// <summary>
        /// Visibility of the effect parent, independent of the manager's dialogActive flag.
        /// </summary>
        public bool ActiveState()
        {
            return goParent.activeSelf;
        }

        /// <summary>
        /// The world position is applied first and the offset is then added in the parent's local
        /// space. A BoxCollider centre of (0, 20, 0) therefore lifts the effect 20 local units
        /// above the target's pivot.
        /// </summary>
        public void SetPosition(Vector3 pos, Vector3 center)
        {
            trParent.position = pos;
            trParent.localPosition += center;
        }
    }
    /// <summary>
    /// Delay in seconds before OnClickDialog fires on its own after a normal dialog opens;
    /// serialized, with a default of 3.
    /// </summary>
    [SerializeField]
    float fAutoSceconds = 3f;

    /// <summary>
    /// One DialogSystem per registered layout type; BUBBLE_CLICK shares the BUBBLE_BUTTON entry and
    /// EFFECT_ONLY has none.
    /// </summary>
    Dictionary<Info_Dialog.EDIALOG_TYPE, DialogSystem> dialogSystem = new Dictionary<Info_Dialog.EDIALOG_TYPE, DialogSystem>();
    DialogEffect effectController = null;

    /// <summary>
    /// Templates found in Awake under the manager's own hierarchy; InitDialogSystem clones them
    /// rather than using them directly.
    /// </summary>
    GameObject goDefaultDialog = null;
    GameObject goBubbleDialog = null;
    GameObject goExplainDialog = null;
    GameObject goDialogPrarent = null;
    GameObject goEffect = null;

    /// <summary>
    /// Clone of the Dialog template, placed under the scene's UIAnchor; every dialog clone and the
    /// effect clone are parented to it.
    /// </summary>
    Transform trDialogParent = null;


    /// <summary>
    /// Called by OnClickDialog instead of closing. Each successful opener overwrites or clears it,
    /// so a click does not reach an earlier dialog's callback.
    /// </summary>
    onClickDialog clickNormalDialogEvent = null;
    /// <summary>
    /// Called at most once by OnClickSkip; only the normal openers set it.
    /// </summary>
    onClickDialog skipEvent = null;

    /// <summary>
    /// Set by every successful opener and cleared only by CloseDialog; ActiveState reports it.
    /// </summary>
    bool dialogActive = false;

    /// <summary>
    /// Awake only locates the templates; nothing is cloned until InitDialogSystem runs.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // Keeps the manager and its templates alive across scene loads.
        DontDestroyOnLoad(cachingTR.gameObject);

        goDefaultDialog = cachingTR.FindChild("default_Dialog").gameObject;
        goBubbleDialog = cachingTR.FindChild("bubble_Dialog").gameObject;
        goExplainDialog = cachingTR.FindChild("explain_Dialog").gameObject;
        goDialogPrarent = cachingTR.FindChild("Dialog").gameObject;
        goEffect = cachingTR.FindChild("Effect").gameObject;
    }

    /// <summary>
    /// Releases the wrappers through ClearDialogDic and drops the cached references and callbacks.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        ClearDialogDic();

        goDefaultDialog = null;
        goBubbleDialog = null;
        trDialogParent = null;
        goExplainDialog = null;

        clickNormalDialogEvent = null;
        skipEvent = null;
    }
    /// <summary>
    /// Disposes every non-null wrapper before Util.DicDeleteAll receives the dictionary by ref, so
    /// the wrappers release their widget references first.
    /// </summary>
    void ClearDialogDic()
    {
        if (dialogSystem != null)
        {
            var e = dialogSystem.GetEnumerator();
            while (e.MoveNext())
            {
                if (e.Current.Value != null)
                {
                    e.Current.Value.Dispose();
                }
            }
            Util.DicDeleteAll<Info_Dialog.EDIALOG_TYPE, DialogSystem>(ref dialogSystem);
        }
    }
    /// <summary>
    /// Tears down the effect controller and the dialog wrappers, and stops any follow coroutine.
    /// </summary>
    public void ClearDialogManager()
    {
        if (effectController != null)
        {
            effectController.Dispose();
            effectController = null;
        }
        ClearDialogDic();
        StopAllCoroutines();
    }
    /// <summary>
    /// Builds a fresh dictionary on each call, so repeated calls never hit a duplicate key in Add.
    /// A UIAnchor must exist in the scene, or reading its transform throws.
    /// </summary>
    public void InitDialogSystem()
    {
        dialogSystem = new Dictionary<Info_Dialog.EDIALOG_TYPE, DialogSystem>();
        var uiAnchor = FindObjectOfType<UIAnchor>();

        var trUIAnchor = uiAnchor.transform;
        var goDialog = Instantiate(goDialogPrarent) as GameObject;
        trDialogParent = goDialog.transform;

        // Setting parent keeps the world transform, so local position and scale are reset
        // afterwards to sit exactly on the anchor; the same steps repeat for each clone below.
        trDialogParent.parent = trUIAnchor;
        trDialogParent.localPosition = Vector3.zero;
        trDialogParent.localScale = Vector3.one;
        goDialog.layer = 9;
        goDialog.SetActive(true);

        // Each clone is registered under its type through CreateDialog, which caches its widgets
        // at once. The prefab must therefore contain the child paths that the matching
        // DefaultObjectInit looks up.
        Transform trDefaultDlg = (Instantiate(goDefaultDialog) as GameObject).transform;
        trDefaultDlg.parent = trDialogParent;
        trDefaultDlg.localPosition = Vector3.zero;
        trDefaultDlg.localScale = Vector3.one;
        trDefaultDlg.gameObject.layer = 9;

        dialogSystem.Add(Info_Dialog.EDIALOG_TYPE.NORMAL, DialogSystem.CreateDialog(trDefaultDlg, Info_Dialog.EDIALOG_TYPE.NORMAL));

        Transform trBubbleDlg = (Instantiate(goBubbleDialog) as GameObject).transform;
        trBubbleDlg.parent = trDialogParent;
        trBubbleDlg.localPosition = Vector3.zero;
        trBubbleDlg.localScale = Vector3.one;
        trBubbleDlg.gameObject.layer = 9;

        dialogSystem.Add(Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON, DialogSystem.CreateDialog(trBubbleDlg, Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON));

        Transform trExplainDlg = (Instantiate(goExplainDialog) as GameObject).transform;
        trExplainDlg.parent = trDialogParent;
        trExplainDlg.localPosition = Vector3.zero;
        trExplainDlg.localScale = Vector3.one;
        trExplainDlg.gameObject.layer = 9;
        dialogSystem.Add(Info_Dialog.EDIALOG_TYPE.EXPLAIN, DialogSystem.CreateDialog(trExplainDlg, Info_Dialog.EDIALOG_TYPE.EXPLAIN));

        Transform trEffect = (Instantiate(goEffect) as GameObject).transform;
        trEffect.parent = trDialogParent;
        trEffect.localPosition = Vector3.zero;
        trEffect.localScale = Vector3.one;
        trEffect.gameObject.layer = 9;

        // The DialogEffect constructor hides the effect clone right away.
        effectController = new DialogEffect(trEffect);

        Debug.Log("DialogManager : Complete Dialog Data Init");
    }
    /// <summary>
    /// Template-driven normal dialog. A null template or PID 0 returns false without touching any
    /// state. A template of another type also returns false, but only after the picking mask has
    /// been set and other dialogs and the effect hidden.
    /// </summary>
    public bool OpenNormalDialog(Info_Dialog.DialogTemplateData data, onClickDialog _event, onClickDialog _skipEvent = null)
    {
        if (bInit == false)
        {
            InitDialogSystem();
        }
        Debug.Log("DialogManager : Opened NormalDialog");

        if (data == null || data._iPID == 0)
        {
            return false;
        }
        MonoSingleton<GameManager>.instance.SetPickingMask();
        CheckOtherDialog(Info_Dialog.EDIALOG_TYPE.NORMAL);
        effectController.OffEffect();

        if (data._type != Info_Dialog.EDIALOG_TYPE.NORMAL)
        {
            Debug.LogError("DialogManager Error : this TemplatePID(" + data._iPID + ") type is not normal.");
            return false;
        }

        _lastOpenDialogType = data._type;
        // Indexing with data._type is valid here because the check above guarantees NORMAL.
        dialogSystem[data._type].SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadFullTexture());

        clickNormalDialogEvent = null;
        clickNormalDialogEvent = _event;

        // The skip button shows only when a skip callback is supplied, and that callback replaces
        // any earlier one.
        dialogSystem[data._type].SetActive(true);

        ((NormalDialog)dialogSystem[data._type]).SetSkipBtn(_skipEvent != null);

        SetSkipEvent(_skipEvent);

        dialogActive = true;
        // The timer calls OnClickDialog by name, so renaming that method silently stops the
        // automatic click. Cancelling first keeps at most one pending call, and StopAllCoroutines
        // ends any follow coroutine left by a bubble or effect-only open.
        CancelInvoke("OnClickDialog");
        StopAllCoroutines();
        Invoke("OnClickDialog", fAutoSceconds);
        return true;
    }
    /// <summary>
    /// Same flow as OpenNormalDialog, but with a caller-supplied direction, strings and portrait;
    /// nothing is validated and it always returns true.
    /// </summary>
    public bool OpenNormalDialog_Manual(Info_Dialog.EDIALOG_DIRECTION direction, string name, string text, Info_Dialog.DialogCharData charData, onClickDialog _event, onClickDialog _skipEvent = null)
    {
        if (bInit == false)
        {
            InitDialogSystem();
        }
        Debug.Log("DialogManager : Opened NormalDialog");

        MonoSingleton<GameManager>.instance.SetPickingMask();
        CheckOtherDialog(Info_Dialog.EDIALOG_TYPE.NORMAL);
        effectController.OffEffect();

        _lastOpenDialogType = Info_Dialog.EDIALOG_TYPE.NORMAL;
        dialogSystem[Info_Dialog.EDIALOG_TYPE.NORMAL].SetDialogBox(direction, name, text, charData.FullImage);

        clickNormalDialogEvent = null;
        clickNormalDialogEvent = _event;

        dialogSystem[Info_Dialog.EDIALOG_TYPE.NORMAL].SetActive(true);
        ((NormalDialog)dialogSystem[Info_Dialog.EDIALOG_TYPE.NORMAL]).SetSkipBtn(_skipEvent != null);
        SetSkipEvent(_skipEvent);

        dialogActive = true;
        CancelInvoke("OnClickDialog");
        StopAllCoroutines();
        Invoke("OnClickDialog", fAutoSceconds);
        return true;
    }
    /// <summary>
    /// Shows the shared bubble beside transObject with its collider off, shows the template's
    /// effect on the target, and starts a coroutine that re-places both every frame. No click
    /// callback and no timer are set.
    /// </summary>
    public bool OpenBubbleDialog_Button(Info_Dialog.DialogTemplateData data, Transform transObject, Vector2 pivotObjectsize)
    {
        // Cleared before any check, so even a failed call keeps an earlier dialog's callback from
        // firing.
        clickNormalDialogEvent = null;
        if (bInit == false)
        {
            InitDialogSystem();
        }
        Debug.Log("DialogManager : Opened BubbleDialog");

        if (data == null || data._iPID == 0)
        {
            return false;
        }
        // The template chooses between the picking mask and the default mask; the normal openers
        // always use the picking mask.
        if (data._PickingCamera == true)
        {
            MonoSingleton<GameManager>.instance.SetPickingMask();
        }
        else
        {
            MonoSingleton<GameManager>.instance.SetDefaultMask();
        }
        CheckOtherDialog(Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON);

        if (data._type != Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON)
        {
            Debug.LogError("DialogManager Error : this TemplatePID(" + data._iPID + ") type is not bubble.");
            return false;
        }
        _lastOpenDialogType = data._type;
        BubbleDialog _bubble = (dialogSystem[data._type] as BubbleDialog);
        _bubble.SetBubbleDialogPos(transObject.position, pivotObjectsize);
        _bubble.SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadSmallTexture());
        _bubble.SetActive(true);

        _bubble.SetBox(false);

        // The target's BoxCollider centre, or zero if it has none, offsets the effect from the
        // target's pivot.
        Vector3 vec = GetCenterVector(transObject);

        effectController.OnEffect(data._Effect, transObject.position, vec);

        dialogActive = true;
        CancelInvoke("OnClickDialog");
        StopAllCoroutines();

        // Runs until the next StopAllCoroutines from an opener, OnClickDialog, CloseDialog or
        // ClearDialogManager.
        StartCoroutine(FallowingObject(transObject, _bubble, pivotObjectsize));

        return true;
    }
    /// <summary>
    /// Shows only the effect on trans and follows it each frame. No type check is made, so any
    /// template works here.
    /// </summary>
    public bool OnEffectOnly(Info_Dialog.DialogTemplateData data, Transform trans)
    {
        clickNormalDialogEvent = null;
        if (bInit == false)
        {
            InitDialogSystem();
        }
        Debug.Log("DialogManager : Opened Effect Only Dialog");

        if (data == null || data._iPID == 0)
        {
            return false;
        }
        if (data._PickingCamera == true)
        {
            MonoSingleton<GameManager>.instance.SetPickingMask();
        }
        else
        {
            MonoSingleton<GameManager>.instance.SetDefaultMask();
        }
        // No dialog is registered under EFFECT_ONLY, so every visible dialog is hidden.
        CheckOtherDialog(Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY);

        _lastOpenDialogType = data._type;

        Vector3 vec = GetCenterVector(trans);
        effectController.OnEffect(data._Effect, trans.position, vec);

        dialogActive = true;
        CancelInvoke("OnClickDialog");
        StopAllCoroutines();

        StartCoroutine(FallowingObject(trans));

        return true;
    }

    /// <summary>
    /// Looks the template up by PID and dispatches on its type; a failed lookup or an unhandled
    /// type returns false. Normal templates open without a skip callback, eventFunc is not passed
    /// for BUBBLE_BUTTON or EFFECT_ONLY, and the bubble openers get a zero target size.
    /// </summary>
    public bool OpenDialog(
        int iDialogPID,
        Transform transObject,
        onClickDialog eventFunc = null
        )
    {
        bool bReturn = false;
        // The lookup fills this instance through ref.
        Info_Dialog.DialogTemplateData data = new Info_Dialog.DialogTemplateData();
        if (MonoSingleton<Info_Manager>.instance.Dialog.GetDialogTemplateData(
                iDialogPID,
                ref data))
        {
            switch (data._type)
            {
                case Info_Dialog.EDIALOG_TYPE.NORMAL:

                    bReturn = OpenNormalDialog(
                        data,
                        eventFunc
                        );
                    break;
                case Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON:

                    bReturn = OpenBubbleDialog_Button(
                        data,
                        transObject,
                        Vector2.zero
                        );
                    break;
                case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:

                    bReturn = OpenBubbleDialog_Click(
                        data,
                        transObject,
                        Vector2.zero,
                        eventFunc
                        );
                    break;
                case Info_Dialog.EDIALOG_TYPE.EFFECT_ONLY:
                    bReturn = OnEffectOnly(
                       data,
                       transObject
                       );
                    break;
                case Info_Dialog.EDIALOG_TYPE.EXPLAIN:

                    // An explain template without a target passes a zero world position, which
                    // DialogEffect's ATTRIBUTE case turns into its fixed local position.
                    if (transObject == null)
                    {
                        bReturn = OpenExplainDialog(data, Vector3.zero, eventFunc);
                    }
                    else
                    {
                        bReturn = OpenExplainDialog(data, transObject.position, eventFunc);
                    }

                    break;

            }
        }
        return bReturn;
    }

    /// <summary>
    /// Shows the explain layout with the effect at pivotWorldPos and no centre offset. Nothing
    /// follows a target and no timer is set, so it stays up until a click or CloseDialog.
    /// </summary>
    public bool OpenExplainDialog(Info_Dialog.DialogTemplateData data, Vector3 pivotWorldPos, onClickDialog clickevent)
    {
        if (bInit == false)
        {
            InitDialogSystem();
        }
        Debug.Log("DialogManager : Opened BubbleDialog");

        if (data == null || data._iPID == 0)
        {
            return false;
        }
        // A false _PickingCamera leaves the current mask unchanged rather than setting the default
        // mask.
        if (data._PickingCamera == true)
        {
            MonoSingleton<GameManager>.instance.SetPickingMask();
        }
        CheckOtherDialog(Info_Dialog.EDIALOG_TYPE.EXPLAIN);

        if (data._type != Info_Dialog.EDIALOG_TYPE.EXPLAIN)
        {
            Debug.LogError("DialogManager Error : this TemplatePID(" + data._iPID + ") type is not bubble.");
            return false;
        }
        _lastOpenDialogType = data._type;
        DialogSystem _Explain = dialogSystem[data._type];
        dialogSystem[data._type].SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadSmallTexture());
        _Explain.SetActive(true);

        effectController.OnEffect(data._Effect, pivotWorldPos, Vector3.zero);
        clickNormalDialogEvent = null;
        clickNormalDialogEvent = clickevent;

        dialogActive = true;
        CancelInvoke("OnClickDialog");
        StopAllCoroutines();

        return true;
    }
    /// <summary>
    /// Like OpenBubbleDialog_Button, but the template must be BUBBLE_CLICK, the bubble's collider
    /// is enabled and the click callback is stored.
    /// </summary>
    public bool OpenBubbleDialog_Click(Info_Dialog.DialogTemplateData data, Transform transObject, Vector2 pivotObjectsize, onClickDialog _event)
    {
        if (bInit == false)
        {
            InitDialogSystem();
        }
        Debug.Log("DialogManager : Opened BubbleDialog");

        if (data == null || data._iPID == 0)
        {
            return false;
        }
        if (data._PickingCamera == true)
        {
            MonoSingleton<GameManager>.instance.SetPickingMask();
        }
        else
        {
            MonoSingleton<GameManager>.instance.SetDefaultMask();
        }
        CheckOtherDialog(Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK);

        if (data._type != Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK)
        {
            Debug.LogError("DialogManager Error : this TemplatePID(" + data._iPID + ") type is not bubble.");
            return false;
        }
        _lastOpenDialogType = data._type;
        // BUBBLE_CLICK has no entry of its own, so the BUBBLE_BUTTON instance is reused.
        BubbleDialog _bubble = (dialogSystem[Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON] as BubbleDialog);
        _bubble.SetBubbleDialogPos(transObject.position, pivotObjectsize);
        _bubble.SetDialogBox(data._direction, data.GetName(), data.GetText(), data.LoadSmallTexture());
        _bubble.SetBox(true);
        _bubble.SetActive(true);

        Vector3 vec = GetCenterVector(transObject);

        effectController.OnEffect(data._Effect, transObject.position, vec);
        clickNormalDialogEvent = null;
        clickNormalDialogEvent = _event;

        dialogActive = true;
        CancelInvoke("OnClickDialog");
        StopAllCoroutines();

        StartCoroutine(FallowingObject(transObject, _bubble, pivotObjectsize));

        return true;
    }
    /// <summary>
    /// Hides every visible dialog other than the one about to open and leaves that one untouched.
    /// </summary>
    void CheckOtherDialog(Info_Dialog.EDIALOG_TYPE openedDialog)
    {
        switch (openedDialog)
        {
            // BUBBLE_CLICK is mapped to the key of the bubble instance it shares; without this,
            // the shared bubble would be hidden.
            case Info_Dialog.EDIALOG_TYPE.BUBBLE_CLICK:
                openedDialog = Info_Dialog.EDIALOG_TYPE.BUBBLE_BUTTON;
                break;
        }

        var e = dialogSystem.GetEnumerator();
        while (e.MoveNext())
        {
            if (e.Current.Value.activeSelf == true)
            {
                if (e.Current.Key != openedDialog)
                {
                    e.Current.Value.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Resets to the default mask even before initialization, then hides every dialog and the
    /// effect, stops follow coroutines and clears dialogActive. Stored callbacks are kept.
    /// </summary>
    public void CloseDialog()
    {
        CancelInvoke("OnClickDialog");
        MonoSingleton<GameManager>.instance.SetDefaultMask();

        if (bInit == true)
        {
            var e = dialogSystem.GetEnumerator();
            while (e.MoveNext())
            {
                e.Current.Value.SetActive(false);
            }
            if (effectController != null)
            {
                effectController.OffEffect();
            }
        }

        StopAllCoroutines();
        dialogActive = false;
    }
    void SetSkipEvent(onClickDialog skipData)
    {
        skipEvent = skipData;
    }
    /// <summary>
    /// Fires the skip callback at most once. It is cleared afterwards, so repeated taps do nothing
    /// until an opener supplies a new one.
    /// </summary>
    public void OnClickSkip()
    {
        if (skipEvent != null)
            skipEvent();
        skipEvent = null;
    }
    /// <summary>
    /// Reached from a click or from the timer set by the normal openers. With no callback the
    /// dialog closes; with one, the dialog stays visible and the callback decides what comes next,
    /// for example opening the next dialog.
    /// </summary>
    public void OnClickDialog()
    {
        CancelInvoke("OnClickDialog");
        StopAllCoroutines();

        if (clickNormalDialogEvent == null)
        {
            CloseDialog();
        }
        else
        {
            clickNormalDialogEvent();
        }
    }
    /// <summary>
    /// The flag set by the openers and cleared by CloseDialog, not the visibility of any dialog.
    /// </summary>
    public bool ActiveState()
    {
        return dialogActive;
    }
    /// <summary>
    /// Loops until stopped from outside. The collider centre is read once, so a collider change
    /// after the start is not picked up, and each frame the bubble is re-placed before the effect.
    /// </summary>
    IEnumerator FallowingObject(Transform goTarget, BubbleDialog goMoveObjace, Vector2 size)
    {
        Vector3 vec_center = GetCenterVector(goTarget);
        while (true)
        {
            goMoveObjace.SetBubbleDialogPos(goTarget.position, size);
            effectController.SetPosition(goTarget.position, vec_center);
            yield return null;
        }
    }
    /// <summary>
    /// Effect-only version of the follow loop, used by OnEffectOnly.
    /// </summary>
    IEnumerator FallowingObject(Transform goTarget)
    {
        Vector3 vec_center = GetCenterVector(goTarget);
        while (true)
        {
            effectController.SetPosition(goTarget.position, vec_center);
            yield return null;
        }
    }

    /// <summary>
    /// Returns the BoxCollider centre in the target's local space, or zero if the target has no
    /// BoxCollider.
    /// </summary>
    Vector3 GetCenterVector(Transform trans)
    {
        Vector3 vec_center = Vector3.zero;
        BoxCollider box = trans.GetComponent<BoxCollider>();
        if (box != null)
        {
            vec_center = box.center;
        }
        return vec_center;
    }
}
