/*
 * Drives the fuse (combine) view of the equipment popup. lstItemDepth holds a breadcrumb of item
 * PIDs from the chosen item down to the material being inspected, and lstDepth holds one
 * instantiated slot per entry. Clicking a material adds an entry; clicking a breadcrumb entry cuts
 * the path back. The last entry is the destination. If it has a recipe, the material slots are
 * filled and the cost is checked against the user's gold, which sets eFuseState. Otherwise its
 * appear places are listed, with this class acting as the scroll linker that feeds
 * UI_Equip_AppearPlace cells. OnFuse acts on eFuseState, and Init must run before the appear list
 * is used.
 */
using static Info_Char;
using static Info_Item;
using static Info_Map;
using UnityEngine;

using static Def;

using System.Collections.Generic;
using Shared.Util;
using ProtocolID = Shared.Protocol;
using SRNet;
using System;

public class UI_Equip_Fuse : CachingMonoBehaviour, IScrollCellDataLinker
{
    /// <summary>
    /// This class sets only ON and NEEDGOLD itself. Any other value comes from the material slots,
    /// which receive eFuseState by ref in SetMaterialInfo.
    /// </summary>
    public enum EFUSE_STATE : byte
    {
        ON,
        NEEDGOLD,
        NEEDMATERIAL,
        ON_FUSE,
    }

    private UI_Equip_Popup _equipPopup;

    [SerializeField] GameObject gFuseInfo = null;
    [SerializeField] GameObject gAppearPlace = null;
    [SerializeField] UIScrollPanel AppearList_Scroll = null;

    [SerializeField] UIScrollView Scroll_FuseDepth          = null;
    [SerializeField] UIGrid Grid_FuseDepth                  = null;
    [SerializeField] GameObject gFuseDepth                  = null;

    [SerializeField] UI_Equip_Fuse_ItemSlot_Dest _destItem  = null;
    [SerializeField] List<UI_Equip_Fuse_ItemSlot_Material> lstMaterial                  = new List<UI_Equip_Fuse_ItemSlot_Material>();

    [SerializeField] UILabel Label_Cost                     = null;
    [SerializeField] UILabel Label_notWhere                 = null;

    /// <summary>
    /// Kept in step with lstItemDepth: the slot at index i shows the PID at index i.
    /// </summary>
    private List<UI_Equip_Fuse_ItemSlot_Depth> lstDepth     = new List<UI_Equip_Fuse_ItemSlot_Depth>();
    /// <summary>
    /// Breadcrumb of item PIDs; the last element is always the current destination.
    /// </summary>
    private List<int> lstItemDepth = new List<int>();

    private Def.ECONTENTS_TYPE appearContents;

    private Master_Item cDestItemInfo = null;

    private int iAppearItemPID = 0;
    private int iAppearNeedQty = 0;

    /// <summary>
    /// Remembered so that the refresh after buying gold rebuilds the destination with the same
    /// quantity.
    /// </summary>
    private int iLastNeedQty   = 0;

    private EFUSE_STATE eFuseState = EFUSE_STATE.ON;

    /// <summary>
    /// Stage PIDs for the appear list. It is replaced by TryGetAppearStagePIDs or by a new empty
    /// list, and its count decides which cells get stage data.
    /// </summary>
    private List<int> lstAppearPlace = new List<int>();


    public void Init(UI_Equip_Popup mainEquipPopup)
    {
        _equipPopup     = mainEquipPopup;
        AppearList_Scroll.InitScrollPanel(this);
    }

    protected override void	OnDestroy()
	{
	    _destItem = null;
        Label_Cost = null;
        gFuseInfo = null;
        gAppearPlace = null;
        AppearList_Scroll = null;

        Util.ListDeleteAll(lstDepth);
        Util.ListDeleteAll(lstMaterial);
        Util.ListDeleteAll(lstItemDepth);
        Util.ListDeleteAll(lstAppearPlace);

        base.OnDestroy();
    }

	public void SetFuseInfo(int _ItemPID)
	{
        // Starts a new path: both the PID list and every depth slot are cleared before the root
        // item is added. DestroyDepth returns early when there are no slots.
        lstItemDepth.Clear();
        
        DestroyDepth(0, lstDepth.Count);

        SetItemDepth(_ItemPID);
    }

    public void OnCloseEquipPopup()
    {
        if(AppearList_Scroll != null)
            AppearList_Scroll.OnClosePanel();
    }

    public void OnClickDepth(GameObject _gDepth)
    {
        // The index is the last character of the slot's name, set by CreateDepth with the "_N"
        // suffix, so a slot named "..._2" selects lstItemDepth[2].
        int idx = System.Convert.ToInt32(_gDepth.name[_gDepth.name.Length - 1].ToString());
        if (idx < lstItemDepth.Count)
        {
            SetItemDepth(lstItemDepth[idx]);
        }
    }

    /** SetItem */
    public void SetItemDepth(int _iPID, int needQty = 1)
    {
        // For a PID already on the path, the path is cut back. For example, with path [A,B,C,D]
        // and B clicked (_idx 1), deleteCount = 4 - 2 = 2, so C and D are removed and B becomes
        // the destination. Clicking the last entry D instead removes D itself, which steps back
        // one level. A single-entry path returns here without refreshing.
        int _idx = lstItemDepth.FindIndex( item => item == _iPID );
        if (_idx != -1)
        {
            if (lstItemDepth.Count == 1)
                return;

            if (_idx != (lstItemDepth.Count - 1))
            {
                int deleteCount = lstItemDepth.Count - (_idx + 1);
                lstItemDepth.RemoveRange(_idx + 1, deleteCount);
                DestroyDepth(_idx + 1, deleteCount);
            }
            else
            {
                lstItemDepth.RemoveAt(_idx);
                DestroyDepth(_idx);
            }
        }
        else
        {
            // A new PID adds one entry and one new slot, which together become the new
            // destination.
            lstItemDepth.Add(_iPID);
            CreateDepth();
        }

        for (int i = 0; i < lstDepth.Count; ++i)
        {
            // Only the last entry is marked selected, and every slot except the last shows an
            // arrow toward the next one.
            if (lstItemDepth.Count > i)
                lstDepth[i].SetItemData(lstItemDepth[i], i == lstItemDepth.Count - 1);
            else
                lstDepth[i].SetActive(false);
            
            if (i == lstDepth.Count - 1)
                lstDepth[i].SetActiveArrow(false);
            else
                lstDepth[i].SetActiveArrow(true);
        }

        SortFuseDepth();

        int behindIdx = lstItemDepth.Count - 1;
        SetDestItem(lstItemDepth[behindIdx], needQty);
    }

    private void SortFuseDepth()
    {
        // With more than four slots the content is pivoted right, so the newest (deepest) entry
        // stays in view after the reset.
        if (lstDepth.Count > 4)
        {
            Scroll_FuseDepth.contentPivot = UIWidget.Pivot.Right;
        }
        else
        {
            Scroll_FuseDepth.contentPivot = UIWidget.Pivot.Left;
        }
        
        Grid_FuseDepth.Reposition();
        Scroll_FuseDepth.ResetPosition();
    }

    private void CreateDepth()
    {
        GameObject go = GameObject.Instantiate(gFuseDepth) as GameObject;
        go.SetActive(true);
        // This suffix is what OnClickDepth reads back as the slot index.
        go.name = go.name + "_" + lstDepth.Count.ToString();
        Transform tr = go.transform;
        tr.SetParent(Grid_FuseDepth.cachedTransform);
        tr.localScale = Vector3.one;
        tr.localPosition = Vector3.zero;

        lstDepth.Add(go.GetComponent<UI_Equip_Fuse_ItemSlot_Depth>());
    }

    /// <summary>
    /// With count 0, only the slot at idx is removed; otherwise count slots starting at idx are
    /// removed. An empty list returns at once.
    /// </summary>
    private void DestroyDepth(int idx, int count = 0)
    {
        if (lstDepth.Count == 0)
            return;

        if (count == 0)
        {
            GameObject.DestroyObject(lstDepth[idx].gameObject);
            lstDepth.RemoveAt(idx);
        }
        else
        {
            for (int i = idx; i < count + idx; ++i)
            {
                GameObject.DestroyObject(lstDepth[i].gameObject);
            }
            lstDepth.RemoveRange(idx, count);
        }
    }
    
    /// <summary>
    /// FindItem's result is dereferenced directly, so itemPID must exist in the item data.
    /// </summary>
    public void SetDestItem(int itemPID, int needQty = 1)
    {
        cDestItemInfo = MonoSingleton<Info_Manager>.instance.Item.FindItem(itemPID);

        _destItem.SetData(cDestItemInfo);
        int iAdditionFuseGold = 0;

        if (cDestItemInfo.IsExistRecipe())
        {
            // Reset to ON first, so the material slots and the gold check can only lower it for
            // this destination.
            eFuseState = EFUSE_STATE.ON;

            SetMaterialInfo(out iAdditionFuseGold);

            // The total cost is the recipe's make gold plus the extra gold the material slots
            // report. For example, 1000 + 250 = 1250; with 1200 gold the label turns red and the
            // state becomes NEEDGOLD.
            int iPrice = cDestItemInfo.iMake_Gold + iAdditionFuseGold;
            // This check runs after the materials, so missing gold overrides whatever state the
            // slots left.
            if(MonoSingleton<Info_Manager>.instance.User.sUser.Gold < iPrice)
            {
                Label_Cost.color = Color.red;
                eFuseState = EFUSE_STATE.NEEDGOLD;
            }
            else
            {
                Label_Cost.color = Color.white;
            }
            Util.SetLabelTextAsSortOfMoney(Label_Cost, iPrice);
        }
        else
        {
            SetAppearInfo(itemPID, needQty);
        }

        iLastNeedQty = needQty;
    }

    private void SetMaterialInfo(out int iAdditionFuseGold)
    {
        iAdditionFuseGold = 0;

        gAppearPlace.SetActive(false);
        gFuseInfo.SetActive(true);

        List<Item_Source> _lstSource = new List<Item_Source>();
        List<Transform> _lstAnchor = new List<Transform>();

        // Slot i gets source i of the recipe, and each slot adds its anchor to _lstAnchor. The
        // anchors are then centred with a spacing of 105.
        for (int i = 0; i < lstMaterial.Count; ++i)
        {
            Item_Source item = cDestItemInfo.GetSourceItem(i);
            lstMaterial[i].SetItemData(item, ref eFuseState, ref _lstSource, ref _lstAnchor, ref iAdditionFuseGold);
        }

        IconUtil.SetPositionCenterAlign(_lstAnchor, 105);
    }

    #region UICallBack

    public void OnFuse()
    {
        switch (eFuseState)
        {
            case EFUSE_STATE.NEEDGOLD:
                // After a gold purchase, the current destination is rebuilt so that price and
                // state are evaluated again.
                MonoSingleton<UI_PopupManager>.instance.OpenBuyGold((() =>
                    {
                        int idx = lstItemDepth.Count - 1;
                        SetDestItem(lstItemDepth[idx], iLastNeedQty);
                    })
                );
                break;

            case EFUSE_STATE.NEEDMATERIAL:
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast55", 1f);
                break;

            case EFUSE_STATE.ON_FUSE:
                {
                    // The recipe's PID list is sent; an empty list shows a toast and no request is
                    // sent.
                    List<int> arrFuseItems = cDestItemInfo.GetFuseRecipePIDList(false);

                    if (arrFuseItems.Count > 0)
                    {
                        Singleton<NetManager_GS>.instance.Send_Req_Item_Combine(arrFuseItems);
                    }
                    else
                    {
                        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Popup12", 1f);
                    }
                    
                    break;
                }

            case EFUSE_STATE.ON:
                {
                    // The ON state sends only the destination's own PID.
                    List<int> arrFuseItems = new List<int>();
                    arrFuseItems.Add(cDestItemInfo.PID);

                    Singleton<NetManager_GS>.instance.Send_Req_Item_Combine(arrFuseItems);
                    break;
                }

        }

    }

    public void OnPrevMaterial()
    {
        // At the root (index 0) this returns to the item info view. Deeper down, passing the
        // destination's PID, which is last on the path, to SetItemDepth removes it, so the view
        // steps back one level.
        int _idx = lstItemDepth.FindIndex(item => item == cDestItemInfo.PID);

        if (_idx == 0)
        {
            _equipPopup.SetItemInfoActive(true);
        }
        else
        {
            SetItemDepth(cDestItemInfo.PID);
        }
    }

    public void OnClickMaterial(GameObject goMtrl)
    {
        // The material index is read from the last character of the slot name. The source's
        // quantity becomes needQty for the deeper entry.
        int idx = System.Convert.ToInt32(goMtrl.name[goMtrl.name.Length - 1].ToString());
        Item_Source sourceItem = cDestItemInfo.GetSourceItem(idx);
        if (sourceItem != null)
        {
            SetItemDepth(sourceItem.PID, sourceItem.Qty);
        }
    }

    #endregion
    #region Appear Places

    /// <summary>
    /// The destination has no recipe, so the fuse panel is swapped for the appear list.
    /// </summary>
    public void SetAppearInfo(int itemPID, int needQty)
    {
        iAppearItemPID = itemPID;
        iAppearNeedQty = needQty;

        gAppearPlace.SetActive(true);
        gFuseInfo.SetActive(false);
        Label_notWhere.SetActive(false);

        Info_Item.Master_Item	item	=	null;

        if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iAppearItemPID, out item))
        {
            //@SUPPORT: UI_Equip_AppearPlace( ECONTENTS_TYPE )
            appearContents  = item.GetAppearContents();

            // Stage sources give one cell per stage PID. NO_WHERE and EVENT give no cells and show
            // only the message label. Any other source gives a single cell that displays the
            // contents description.
            if(item.IsAppearOnStage())
            {
                item.TryGetAppearStagePIDs(out lstAppearPlace);
                AppearList_Scroll.SetData((int)lstAppearPlace.Count);
            }
            else
            {
                lstAppearPlace = new List<int>();

                if(
                   (item.AppearPlace == Info_Item.EITEM_APPEARPLACE.NO_WHERE)||
                   (item.AppearPlace == Info_Item.EITEM_APPEARPLACE.EVENT)
                    )
                {
                    Label_notWhere.SetActive(true);
                    Label_notWhere.text = Info_Item.Master_Item.GetItemAppearDes(appearContents);

                    AppearList_Scroll.SetData(0);
                }
                else
                {
                    appearContents = item.GetAppearContents();
                    AppearList_Scroll.SetData(1);
                }
            }
        }
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Equip_AppearPlace	cell		=	uiCell as UI_Equip_AppearPlace;

        if( cell == null )
        {
            return;
        }

        // Only indices inside lstAppearPlace get stage data; other cells get the contents
        // description.
        if(idxItem>=0)
        {
            if( this.lstAppearPlace.Count > 0 && idxItem < this.lstAppearPlace.Count )
            {
                // Every stage cell is set up with the CAMPAIGN mode.
                cell.SetAppearPlace(appearContents, EGAME_MODE_TYPE.CAMPAIGN, lstAppearPlace[idxItem], this.iAppearItemPID, this.iAppearNeedQty);
            }
            else
            {
                cell.SetAppearPlace(appearContents, Info_Item.Master_Item.GetItemAppearDes(appearContents));
            }
        }
    }
    #endregion
}
