/*
 * Tracks the player's excavation slots, keyed by slot number, as sent by the server, along with
 * the registration state the UI builds up: the chosen slot, farm type, time and a modify flag.
 * Send_Req_Explore_My_Farm_State stores the open type before sending the request. The matching
 * reply then rebuilds the slot map and passes that type and the chosen slot to PanelManager. A
 * reward reply adds the items, drops the slot's entry and its deck, and refreshes the top bar.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using SRNet;

public class Info_Explore : InfoType
{
    public const byte c_byMAX_DISCOVER = 5;
    public const byte c_bySTAMINA_SLOT = 4;

    private UI_Explore_Manager.EEXPLORE_TYPE _eRegExploreOpenType;
    /// <summary>
    /// One entry per slot number; a later record with the same slot replaces the earlier one.
    /// </summary>
    private Dictionary<byte, SFarmUser> _dicDiscoverInfo = new Dictionary<byte, SFarmUser>();	// key: bySlotNum

    private byte _byRegExplore_FarmType;
    private byte _byRegExplore_FarmTime;
    private byte _byRegExplore_Slot;
    private byte _byRegExplore_Modify;

    public override void Data_Release()
    {
        Util.DicDeleteAllToKeyByte(_dicDiscoverInfo);
    }

    /* ************************************************************
        * Method 		: SetDiscoverList
        * Description	: 발굴지에서 발굴 가능한 리스트.
        * ************************************************************/    
    public void SetDiscoverList(List<SFarmUser> lstFarmUser)
    {
        // Clearing first drops slots missing from the new list; duplicate slot numbers in the list
        // keep the last record.
        _dicDiscoverInfo.Clear();
        foreach(SFarmUser data in lstFarmUser)
        {
            if(_dicDiscoverInfo.ContainsKey(data.bySlotNum) == true)
            {
                _dicDiscoverInfo[data.bySlotNum] = data;
            }
            else
            {
                _dicDiscoverInfo.Add(data.bySlotNum, data);
            }
        }
    }

    public bool ContainOtherSlot(int iChar_PID)
    {
        // Find target slot at FarmUser's lstFarmMatchChar.
        foreach (var data in _dicDiscoverInfo)
        {
            // The currently registered slot is skipped, so a character found only there gives
            // false.
            if (_byRegExplore_Slot != data.Key)
            {
                SFarmUser farmUser = data.Value;
                var find = farmUser.lstFarmMatchChar.FindIndex(item => item.iChar_PID == iChar_PID);
                if (find != -1)
                    return true;
            }
        }
        return false;
    }

    public SFarmUser GetDiscoverInfo(byte idxSlot)
    {
        if (_dicDiscoverInfo.ContainsKey(idxSlot) == true)
        {
            return _dicDiscoverInfo[idxSlot];
        }

        // A missing slot yields a fresh default SFarmUser; use TryGetDiscoverInfo to tell a
        // missing slot apart.
        return new SFarmUser();
    }

    public bool TryGetDiscoverInfo(byte idxSlot, out SFarmUser farmUser)
    {
        return _dicDiscoverInfo.TryGetValue(idxSlot, out farmUser);
    }

    public void RemoveDiscoerInfo(byte idxSlot)
    {
        if (_dicDiscoverInfo.ContainsKey(idxSlot) == true)
        {
            _dicDiscoverInfo.Remove(idxSlot);
        }
    }
    
    public void SetRegDiscoverSlot( byte idxSlot )
    {
        _byRegExplore_Slot = idxSlot;
    }

    public byte GetRegDiscoverSlot()
    {
        return _byRegExplore_Slot;
    }

    public void SetRegDiscoverType(byte farmtype)
    {
        _byRegExplore_FarmType = farmtype;
    }

    public byte GetRegDiscoverType()
    {
        return _byRegExplore_FarmType;
    }

    public void SetRegDiscoverTime(byte farmTime )
    {
        _byRegExplore_FarmTime = farmTime;
    }

    public byte GetRegDiscoverTime()
    {
        return _byRegExplore_FarmTime;
    }

    public void SetRegExploreModify( bool bModify )
    {
        // Stored as 1 or 0 so GetRegExploreModify can hand back a byte.
        if( bModify == true )
        {
            _byRegExplore_Modify = 1;
        }
        else
        {
            _byRegExplore_Modify = 0;
        }
    }

    public byte GetRegExploreModify()
    {
        return _byRegExplore_Modify;
    }

    public SFarmUser GetRegDiscoverInfo()
    {
        SFarmUser ret = GetDiscoverInfo(_byRegExplore_Slot);

        return ret;
    }

    public byte GetRegFarmType()
    {
        byte ret = _byRegExplore_FarmType;

        SFarmUser farmUser = new SFarmUser();
        // With modify set and the registered slot present, the slot's own farm type wins: modify 1
        // and slot 2 holding farm type 3 returns 3 whatever SetRegDiscoverType stored.
        if( _byRegExplore_Modify != 0 && _dicDiscoverInfo.TryGetValue( _byRegExplore_Slot, out farmUser ))
        {
            ret = farmUser.byExplore_FarmType;
        }

        return ret;
    }

    public void Recv_Rpy_Explore_Farm_Reward(Rpy_Explore_Farm_Reward rpy)
    {
        Info_Manager infoManager = (Info_Manager)MonoSingleton<Info_Manager>.instance;

        List<SItem> lstRewardItem = new List<SItem>();

        for (int i = 0; i < rpy.lstReward_Item.Count; ++i)
        {
            SItem itemLocal = rpy.lstReward_Item[i];

            // Items with a UID go through Item.SetHaveItem and its returned quantity is written
            // into itemLocal; others are added as non-item data with their own quantity.
            if (itemLocal.lUID > 0)
            {
                itemLocal.iQty = infoManager.Item.SetHaveItem(itemLocal);
            }
            else
            {
                infoManager.User.AddNoneItemData(itemLocal.iPID, itemLocal.iQty);
            }
            lstRewardItem.Add(itemLocal);
        }

        // The slot entry is removed before the UI is told, so UI code reading this slot afterwards
        // finds it absent.
        RemoveDiscoerInfo(rpy.byExplore_SlotNum);

        // UI updata & init.        
        UI_Explore_Excavation.Current.Recv_Rpy_Explore_Farm_Reward(rpy.byExplore_SlotNum, lstRewardItem);

        // The deck type is offset from EXPLORE_SLOT1 by the slot number, e.g. slot 2 removes
        // EXPLORE_SLOT1 + 2.
        infoManager.Deck.RemoveDeck((Def.EDECK_TYPE)((byte)Def.EDECK_TYPE.EXPLORE_SLOT1 + rpy.byExplore_SlotNum));

        MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();     // Top 체력 정보 갱신.
    }

    public void Send_Req_Explore_My_Farm_State( UI_Explore_Manager.EEXPLORE_TYPE openType )
    {
        // Must be stored before sending, since Recv_Rpy_Explore_My_Farm_State reads it back when
        // the reply arrives.
        _eRegExploreOpenType = openType;

        Singleton<NetManager_GS>.instance.Send_Req_Explore_My_Farm_State();
    }

    public void Recv_Rpy_Explore_My_Farm_State(Rpy_Explore_My_Farm_State rpy)
    {
        // Rebuilds the slot map from the reply before PanelManager gets the stored open type and
        // registered slot.
        SetDiscoverList(rpy.lstFarmUser);


        MonoSingleton<PanelManager>.instance.Recv_Rpy_Explore_My_Farm_State(_eRegExploreOpenType, _byRegExplore_Slot);
    }
}
