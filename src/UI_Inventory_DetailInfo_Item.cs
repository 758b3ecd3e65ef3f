/*
 * Builds one section of an item's detail popup: a title plus a grid of
 * UI_Inventory_DetailInfo_Icon cells showing what the item combines into, which characters can
 * equip it, or where it is obtained. SetDetailInfoObject picks the data list by EINFO_TYPE and
 * hands itemList a count and a per-cell callback. It then grows the section's BoxCollider by the
 * resulting line count. The callbacks read the lists, stageMode and mainItem from fields, so these
 * must be assigned before itemList.Create is called. LocalPosY and SizeY expose the section's
 * vertical position and collider height.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Inventory_DetailInfo_Item : CachingMonoBehaviour
{
    #region STRUCT
    //----------------------------------------------------
    public enum EINFO_TYPE : byte
    {
        COMBINABLE,
        EQUIP_ENABLE_CHAR,
        ACQUIRE_STAGE,
        END,
    }

    /// <summary>
    /// Character entry for the equip list: the character PID plus the byEnhance value that
    /// SetIconInfo hands to IconUtil.SetCardName.
    /// </summary>
    public struct SEquip_Card
    {
        public int iPID;
        public byte byEnhance;
    }
    //----------------------------------------------------
    #endregion

    #region Variables
    //----------------------------------------------------
    [SerializeField] private FlexibleList2D itemList;
    [SerializeField] private BoxCollider collider_Obeject;
    [SerializeField] private UILabel Label_Title;
    [SerializeField] private UILabel Label_Des;

    /// <summary>
    /// Stage PIDs where the item appears, filled through the out parameter of
    /// TryGetAppearStagePIDs; stageMode holds the single game mode that call returns for all of
    /// them.
    /// </summary>
    private List<int> lstStageInfo;
    private List<int> lstCombinInfo;
    private List<SEquip_Card> lstCardInfo;

    private Def.EGAME_MODE_TYPE stageMode;
    private Info_Item.Master_Item mainItem;
    private UI_Inventory_DetailInfo_Item.EINFO_TYPE itemInfoType;
    /// <summary>
    /// Number of grid lines the section takes, fed to SetObjectSize; a text-only description counts
    /// as one line.
    /// </summary>
    private int iLineCount = 0;
    //----------------------------------------------------
    #endregion

    #region Property
    //----------------------------------------------------
    public float LocalPosY
    {
        get { return cachingTR.localPosition.y; }
    }
    public float SizeY
    {
        get { return collider_Obeject.size.y; }
    }
    //----------------------------------------------------
    #endregion
    #region MONOBEHAVIOUR METHODS
    protected override void OnDestroy()
    {
        itemList = null;
        lstCardInfo = null;
        lstStageInfo = null;
        lstCombinInfo = null;
        mainItem = null;

        collider_Obeject = null;
        Label_Title = null;
        Label_Des = null;
        base.OnDestroy();
    }
    #endregion
    public void SetDetailInfoObject(EINFO_TYPE type, Info_Item.Master_Item mainItemInfo)
    {
        mainItem = mainItemInfo;
        itemInfoType = type;

        // The description label starts hidden; only the text-only branches of ACQUIRE_STAGE show
        // it.
        Label_Des.SetActive(false);

        switch (type)
        {
            case EINFO_TYPE.COMBINABLE:
                lstCombinInfo = MonoSingleton<Info_Manager>.instance.Item.GetCombinableList(mainItemInfo.PID);
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Inventory10");
                itemList.Create(lstCombinInfo.Count, SetCombinData);
                iLineCount = itemList.LineCount;
                break;
            case EINFO_TYPE.EQUIP_ENABLE_CHAR:
                lstCardInfo = MonoSingleton<Info_Manager>.instance.Char.GetEquipEnableCharList(mainItemInfo.PID);
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Inventory11");

                itemList.Create(lstCardInfo.Count, SetEnableCardData);
                iLineCount = itemList.LineCount;
                break;
            case EINFO_TYPE.ACQUIRE_STAGE:
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Inventory12");



                // There are three outcomes here. A stage drop with stage PIDs gets one icon per
                // stage. A stage drop without PIDs, or an item from NO_WHERE or EVENT, gets a
                // one-line text description. Any other source gets a single content-area icon.
                if(mainItemInfo.IsAppearOnStage() == true)
                {
                    stageMode = mainItemInfo.TryGetAppearStagePIDs(out lstStageInfo);

                    // A null list and an empty list are both treated as having no stages to show.
                    if(lstStageInfo == null || lstStageInfo.Count == 0)
                    {
                        iLineCount = 1;

                        Label_Des.SetActive(true);
                        Label_Des.text = Info_Item.Master_Item.GetItemAppearDes(mainItemInfo.GetAppearContents());
                    }
                    else
                    {
                        itemList.Create(lstStageInfo.Count, SetStageData);
                        iLineCount = itemList.LineCount;
                    }
                }
                else if(mainItemInfo.AppearPlace == Info_Item.EITEM_APPEARPLACE.NO_WHERE ||
                        mainItemInfo.AppearPlace == Info_Item.EITEM_APPEARPLACE.EVENT)
                {
                    iLineCount = 1;

                    Label_Des.SetActive(true);
                    Label_Des.text = Info_Item.Master_Item.GetItemAppearDes(mainItemInfo.GetAppearContents());
                }
                else
                {
                    itemList.Create(1, SetContentsData);
                    iLineCount = itemList.LineCount;
                }
                break;
            default:
                // An unknown type logs an error and leaves iLineCount at its previous value, which
                // SetObjectSize still applies.
                Debug.LogError("this type is fail : " + type);
                break;
        }

        SetObjectSize(iLineCount);
    }

    /// <summary>
    /// Grid callback: fills cell idx with a combinable artefact, and hides cells whose idx is past
    /// the end of lstCombinInfo.
    /// </summary>
    private void SetCombinData(int idx, GameObject go)
    {
        UI_Inventory_DetailInfo_Icon obj = null;
        if (go != null)
        {
            obj = go.GetComponent<UI_Inventory_DetailInfo_Icon>();
        }

        if (obj != null && idx < lstCombinInfo.Count)
        {
            obj.SetIconInfo(lstCombinInfo[idx]);
            obj.SetActive(true);
        }
        else
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Same pattern as SetCombinData, but for the characters in lstCardInfo.
    /// </summary>
    private void SetEnableCardData(int idx, GameObject go)
    {
        UI_Inventory_DetailInfo_Icon obj = null;
        if (go != null)
        {
            obj = go.GetComponent<UI_Inventory_DetailInfo_Icon>();
        }

        if (obj != null && idx < lstCardInfo.Count)
        {
            obj.SetIconInfo(lstCardInfo[idx]);
            obj.SetActive(true);
        }
        else
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Only one cell is created for this case, so idx is ignored and the cell shows the item's
    /// appear-contents.
    /// </summary>
    private void SetContentsData(int idx, GameObject go)
    {
        UI_Inventory_DetailInfo_Icon obj = null;
        if (go != null)
        {
            obj = go.GetComponent<UI_Inventory_DetailInfo_Icon>();
        }

        if (obj != null)
        {
            obj.SetIconInfo(mainItem.GetAppearContents());
            obj.SetActive(true);
        }
        else
        {
            obj.SetActive(false);
        }
    }

    private void SetStageData(int idx, GameObject go)
    {
        UI_Inventory_DetailInfo_Icon obj = null;
        if (go != null)
        {
            obj = go.GetComponent<UI_Inventory_DetailInfo_Icon>();
        }

        if (obj != null && idx < lstStageInfo.Count)
        {
            // Every stage cell gets the same content type, mode and item PID; only the stage PID
            // changes with idx.
            obj.SetIconInfo(mainItem.GetAppearContents(), stageMode, lstStageInfo[idx], mainItem.PID);
            obj.SetActive(true);
        }
        else
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Grows the collider downward by one stride more than the line count, keeping its top edge
    /// fixed. With cntLine 2 and strideSizeY 100, fPlus is 300: size.y grows by 300 and center.y
    /// drops by 150, so center + size/2 is unchanged. The growth is added to the collider's current
    /// size.
    /// </summary>
    private void SetObjectSize(int cntLine)
    {
        Vector3 size = collider_Obeject.size;
        Vector3 center = collider_Obeject.center;

        float fPlus = (cntLine + 1) * itemList.strideSizeY;

        size.y += fPlus;
        center.y -= fPlus * 0.5f;

        collider_Obeject.size = size;
        collider_Obeject.center = center;
    }
}
