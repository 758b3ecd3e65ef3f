/*
 * Holds two lookup tables loaded from named data tables: dialog characters keyed by character ID,
 * and dialog lines (templates) keyed by PID. A template carries the line's type, portrait side,
 * effect, bubble input kind, character ID and text ID. Its name and textures are resolved through
 * the character table via Info_Manager.instance.Dialog, and its text through the string manager,
 * so a template needs both tables loaded before it is read. Callers query through
 * GetDialogTemplateData or GetCharData, which report a missing ID by returning false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SRNet;

/*  파일 구조
    [Info_Dialog.cs]
 */

//=============================================================================
//DialogTemplate_Table.json Class
//=============================================================================
public class Info_Dialog : InfoType
{
    /// <summary>
    /// Table names handed to LoadFile in Data_Init.
    /// </summary>
    public const string strTemplateFileName = "DialogTemplate_Table";
    public const string strDialogCharFileName = "DialogChar_Table";

    private Dictionary<int, DialogTemplateData> dicTemplateData;
    private Dictionary<int, DialogCharData> dicDialogCharData;

    public override void Data_Init()
    {
        // Each out call replaces the field with whatever LoadFile returns; earlier contents are
        // not merged into the new dictionaries.
        LoadDialogChar_Table(out dicDialogCharData);
        LoadDialogTemplate_Table(out dicTemplateData);
    }

    public override void Data_Release()
    {
        // Counterpart of Data_Init; after release, the tables are rebuilt only by calling
        // Data_Init again.
        Util.DicDeleteAll(ref dicTemplateData);
        Util.DicDeleteAll(ref dicDialogCharData);
    }

    private void LoadDialogChar_Table(out Dictionary<int, DialogCharData> dic)
    {
        string fileName = strDialogCharFileName;
        dic = LoadFile<Dictionary<int, DialogCharData>>(fileName);
        Debug.Log("DialogChar_Table Load Complete");
    }

    private void LoadDialogTemplate_Table(out Dictionary<int, DialogTemplateData> dic)
    {
        string fileName = strTemplateFileName;
        dic = LoadFile<Dictionary<int, DialogTemplateData>>(fileName);
        Debug.Log("DialogTemplate_Table Load Complete");
    }

    public bool GetDialogTemplateData(int iPID, ref DialogTemplateData data)
    {
        // A missing PID leaves data as a fresh default instance rather than null, alongside the
        // false return.
        data = new DialogTemplateData();

        if (dicTemplateData.ContainsKey(iPID))
        {
            // Returns the instance stored in the table, so SetData or SetPID on it changes the
            // table's entry for every later reader.
            data = dicTemplateData[iPID];
            return true;
        }

        return false;
    }

    public bool GetCharData(int iDialogCharID, out DialogCharData data)
    {
        // On a miss, data is null and the result is false.
        return dicDialogCharData.TryGetValue(iDialogCharID, out data);
    }

    [System.Serializable]
    public class DialogCharData
    {
        private int _iPID;
        private int _iNameStringPID;
        private string _strImagePath_FullSize;
        private string _strImagePath_SmallSize;

        public int iPID
        {
            get { return _iPID; }
        }

        public string NameString
        {
            get { return Info_Manager.instance.String.GetDialogString(_iNameStringPID); }
        }

        public Texture2D FullImage
        {
            get { return SR_Global.Resource_Load_Texture2D(_strImagePath_FullSize); }
        }

        public Texture2D SmallImage
        {
            get { return SR_Global.Resource_Load_Texture2D(_strImagePath_SmallSize); }
        }

        public void SetData(int pid, int stringID, string strFullsizePath, string strSmallsizePath)
        {
            _iPID = pid;
            _iNameStringPID = stringID;
            _strImagePath_FullSize = strFullsizePath;
            _strImagePath_SmallSize = strSmallsizePath;
        }

        public int GetNameStringID()
        {
            return _iNameStringPID;
        }

        public string GetFullSizeIamge_Path()
        {
            return _strImagePath_FullSize;
        }

        public string GetSmallSizeIamge_Path()
        {
            return _strImagePath_SmallSize;
        }
    }

    /// <summary>
    /// 대사의 종류.
    /// NORMAL       : 버튼이 나타나지 않고 지정한 시간이 경과하면 다음 대사로 넘어가는 일반 대사
    /// BUBBLE_BUTTON: 말풍선 보여주고, 지정한 버튼을 누르면 다음 대사로 넘어가는 대사
    /// </summary>
    public enum EDIALOG_TYPE : byte
    {
        /// <summary>
        /// Numbering starts at 0 and each member adds one, so BUBBLE_CLICK is 4; these byte values
        /// are what GetDataToString writes and the byte SetData overload reads.
        /// </summary>
        NORMAL = 0,        //버튼이 나타나지 않는 일반 대사. 다음 대화로 바로 넘어간다.
        BUBBLE_BUTTON,     //말풍선 버튼을 보여주고, 지정한 버튼을 누르면 다음대사로 넘어감.
        EFFECT_ONLY,       //연출만 함. 포커스, 그림자 등을 묘사.
        EXPLAIN,           //캐릭터 선택창 이후의 설명문 대사
        BUBBLE_CLICK,      //말풍선 클릭으로 잠시 대기 후 지정한 오브젝트를 클릭하면 다음 대사로 넘어가는 대사
    }

    /// <summary>
    /// 캐릭터 초상화의 방향.
    /// LEFT : 왼쪽
    /// RIGHT: 오른쪽
    /// </summary>
    public enum EDIALOG_DIRECTION : byte
    {
        LEFT = 0,    //캐릭터 초상화 좌측
        RIGHT       //캐릭터 초상화 우측
    }

    /// <summary>
    /// 대사에 연출될 효과
    /// </summary>
    public enum EEFFECT_TYPE : byte
    {
        /// <summary>
        /// Implicit numbering gives NONE 0 through ATTRIBUTE 6, e.g. FINGER_AND_CIRCLE is 4.
        /// </summary>
        NONE = 0,
        FINGER,
        DRAG_FINGER,
        CIRCLE,             // 원
        FINGER_AND_CIRCLE,  // 손가락 + 원
        COST,
        ATTRIBUTE,
    }

    /// <summary>
    /// 첫 타겟의 입력이 무엇인지
    /// </summary>
    public enum EBUBBLE_EVENT_TYPE : byte
    {
        /// <summary>
        /// Implicit numbering gives CLICK 0, PRESS 1, DRAG 2, CLICK_AND_DRAG 3.
        /// </summary>
        CLICK = 0,
        PRESS,
        DRAG,
        CLICK_AND_DRAG,
    }

    [System.Serializable]
    public class DialogTemplateData
    {
        /// <summary>
        /// Setters are private, so only SetPID and SetData change a template's fields.
        /// </summary>
        public int _iPID { get; private set; }
        public EDIALOG_TYPE _type { get; private set; }
        public EDIALOG_DIRECTION _direction { get; private set; }
        public EEFFECT_TYPE _Effect { get; private set; }
        public EBUBBLE_EVENT_TYPE _BubbleEvent { get; private set; }
        public int _iDialogCharID { get; private set; }
        public int _iDialogTextID { get; private set; }
        public bool _PickingCamera { get; private set; }

        private DialogCharData _DialogCharData
        {
            // Resolved on first use and cached in dialogCharData; if the character ID is absent
            // the cache stays null and the lookup runs again on the next access.
            get
            {
                if (dialogCharData == null)
                    Info_Manager.instance.Dialog.GetCharData(_iDialogCharID, out dialogCharData);

                return dialogCharData;
            }
        }

        private DialogCharData dialogCharData;

        public void SetPID(int iPID)
        {
            _iPID = iPID;
        }

        public void SetData(int pid, EDIALOG_TYPE type, EDIALOG_DIRECTION direction, EEFFECT_TYPE effect, EBUBBLE_EVENT_TYPE bubbleEvent, int DialogCharID, int dialogTextID, bool pickingCamera)
        {
            _iPID = pid;
            _type = type;
            _direction = direction;
            _iDialogCharID = DialogCharID;
            _iDialogTextID = dialogTextID;
            _Effect = effect;
            _BubbleEvent = bubbleEvent;
            _PickingCamera = pickingCamera;
        }

        /// <summary>
        /// Casts each byte directly with no range check, e.g. type 1 becomes BUBBLE_BUTTON, and a
        /// byte with no named member keeps its raw numeric value.
        /// </summary>
        public void SetData(int pid, byte type, byte direction, byte effect, byte bubbleEvent, int DialogCharID, int dialogTextID, bool pickingCamera)
        {
            SetData(pid, (EDIALOG_TYPE)type, (EDIALOG_DIRECTION)direction, (EEFFECT_TYPE)effect, (EBUBBLE_EVENT_TYPE)bubbleEvent, DialogCharID, dialogTextID, pickingCamera);
        }

        /// <summary>
        /// Joins the eight fields with commas in SetData's parameter order, enums as bytes and the
        /// bool as 0 or 1: pid 10, BUBBLE_BUTTON, RIGHT, FINGER, DRAG, character 3, text 55, true
        /// gives "10,1,1,1,2,3,55,1".
        /// </summary>
        public string GetDataToString()
        {
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                _iPID,
                (byte)_type,
                (byte)_direction,
                (byte)_Effect,
                (byte)_BubbleEvent,
                _iDialogCharID,
                _iDialogTextID,
                Convert.ToByte(_PickingCamera));
        }

        public string GetName()
        {
            return _DialogCharData.NameString;
        }

        public string GetText()
        {
            // Resolved from the string manager on each call; nothing is cached here.
            return Info_Manager.instance.String.GetDialogString(_iDialogTextID);
        }

        public Texture2D LoadFullTexture()
        {
            return _DialogCharData.FullImage;
        }

        public Texture2D LoadSmallTexture()
        {
            return _DialogCharData.SmallImage;
        }
    }
}
