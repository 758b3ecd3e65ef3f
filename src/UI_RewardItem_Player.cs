/*
 * Plays a list of reward popups, one every fWaitTime seconds. SetItemHUD takes either PID/quantity
 * pairs or SItem records, records which kind it has, and starts PlayItemHUD. Each tick initialises
 * the child UI_RewardItem_HUD at index iCount, reusing existing children and instantiating the
 * prefab once they run out. After the last item, the coroutine waits until the child used last is
 * inactive, then clears the list, resets the counter and fires the end callback. StopPlayer aborts
 * at once and hides every child without calling the callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_RewardItem_Player : MonoBehaviour 
{
    #region Variable
    public delegate void EndEvent();

    /// <summary>
    /// Selects which of the two lists the coroutine reads.
    /// </summary>
    enum EPLAYINFO_TYPE : byte
    {
        STRUCT = 0,
        PAIR,
        END
    }

    private Transform trans_This;

    /// <summary>
    /// SetItemHUD replaces these with the caller's list objects, so the Clear calls at the end of a
    /// run or in StopPlayer empty the caller's list too.
    /// </summary>
    private List<KeyValuePair<int, int>> lstHUDItemInfo = new List<KeyValuePair<int, int>>();
    private List<SRNet.SItem> lstHUDItemInfo_Struct = new List<SRNet.SItem>();

    #region Modifiable Variables in Editor
    public Vector3 vec_EndPosition;
    public float fDuration_Alpha;
    public float fDuration_Position;
    public float fWaitTime;
    public int iDepth;
    #endregion // Modifiable Variables in Editor

    private EndEvent del_EndEvent;

    private GameObject gRewardItem_HUD;
    /// <summary>
    /// Index of the next item to show. It also equals the number of children used so far in this
    /// run.
    /// </summary>
    private int iCount = 0;
    private EPLAYINFO_TYPE eNowType;
    private bool bOnPlay = false;
    #endregion //Variable

    void Awake()
    {
        trans_This = transform;
        gRewardItem_HUD = SR_Global.Resource_Load_Prefab("Prefab/UI/Lobby/ETC/UIRewardItem_HUD", true, false) as GameObject;
    }

    void OnDestroy()
    {
        trans_This = null;
        Util.ListDeleteAll<KeyValuePair<int, int>>(lstHUDItemInfo);
        Util.ListDeleteAll<SRNet.SItem>(lstHUDItemInfo_Struct);
        gRewardItem_HUD = null;
    }
    #region Function
    /// <summary> HUD로 아이템을 연출한다(key : 아이템PID, value : 아이템갯수 ) </summary>
    public void SetItemHUD(List<KeyValuePair<int, int>> _lstItemInfo, EndEvent _endEvent = null)
    {
        // Null or empty input is ignored and the end callback is not invoked.
        if (null == _lstItemInfo || 0 == _lstItemInfo.Count)
            return;

        lstHUDItemInfo = _lstItemInfo;
        eNowType = EPLAYINFO_TYPE.PAIR;
        bOnPlay = true;
        del_EndEvent = _endEvent;

        // iCount is not reset here. It returns to 0 only when a run ends or StopPlayer runs.
        StartCoroutine(PlayItemHUD());
    }

    /// <summary> HUD로 아이템을 연출한다(SItem사용) </summary>
    public void SetItemHUD(List<SRNet.SItem> _lstItemInfo, EndEvent _endEvent = null)
    {
        if (null == _lstItemInfo || 0 == _lstItemInfo.Count)
            return;

        lstHUDItemInfo_Struct = _lstItemInfo;
        eNowType = EPLAYINFO_TYPE.STRUCT;
        bOnPlay = true;
        del_EndEvent = _endEvent;

        StartCoroutine(PlayItemHUD());
    }

    IEnumerator PlayItemHUD()
    {
        while (bOnPlay)
        {
            switch (eNowType)
            {
                #region PairData
            case EPLAYINFO_TYPE.PAIR:
                if (iCount >= lstHUDItemInfo.Count)
                {
                    // The Count == 0 test short-circuits before GetChild(-1). For 3 items at a
                    // wait of 0.5, the items appear at 0, 0.5 and 1.0, and from 1.5 each tick
                    // checks child 2 until it is inactive.
                    if (0 == lstHUDItemInfo.Count || false == trans_This.GetChild(iCount - 1).gameObject.activeSelf)
                    {
                        lstHUDItemInfo.Clear();
                        iCount = 0;
                        // The loop actually ends because bOnPlay becomes false. The end callback
                        // runs before the final wait, and the while test then fails.
                        StopCoroutine(PlayItemHUD());
                        bOnPlay = false;
                        if (null != del_EndEvent)
                            del_EndEvent();
                    }
                }
                else
                {
                    // Children are reused by index, in order, and each is expected to carry
                    // UI_RewardItem_HUD.
                    if (trans_This.childCount > iCount)
                    {
                        UI_RewardItem_HUD script_ItemHUD =  trans_This.GetChild(iCount).GetComponent<UI_RewardItem_HUD>();
                        script_ItemHUD.Init(lstHUDItemInfo[iCount].Key, lstHUDItemInfo[iCount].Value, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);
                    }
                    else
                    {
                        GameObject gItemHUD = Instantiate(gRewardItem_HUD) as GameObject;
                        UI_RewardItem_HUD script_ItemHUD = gItemHUD.GetComponent<UI_RewardItem_HUD>();

                        // After parenting, local position and scale are reset, so every popup
                        // starts at this object's origin at unit scale.
                        gItemHUD.transform.parent = trans_This;
                        gItemHUD.transform.localPosition = Vector3.zero;
                        gItemHUD.transform.localScale = Vector3.one;

                        script_ItemHUD.Init(lstHUDItemInfo[iCount].Key, lstHUDItemInfo[iCount].Value, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);

                    }

                    iCount++;
                }

                break;
                #endregion // PairData

                #region Item Struct
            case EPLAYINFO_TYPE.STRUCT:

                // Same flow as the pair case, reading iPID and iQty from each SItem.
                if (iCount >= lstHUDItemInfo_Struct.Count)
                {
                    if (0 == lstHUDItemInfo_Struct.Count || false == trans_This.GetChild(iCount - 1).gameObject.activeSelf)
                    {
                        lstHUDItemInfo_Struct.Clear();
                        iCount = 0;
                        StopCoroutine(PlayItemHUD());
                        bOnPlay = false;
                        if (null != del_EndEvent)
                            del_EndEvent();
                    }
                }
            
                else
                {
                    if (trans_This.childCount > iCount)
                    {
                        UI_RewardItem_HUD script_ItemHUD = trans_This.GetChild(iCount).GetComponent<UI_RewardItem_HUD>();
                        script_ItemHUD.Init(lstHUDItemInfo_Struct[iCount].iPID, lstHUDItemInfo_Struct[iCount].iQty, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);
                    }
                    else
                    {
                        GameObject gItemHUD = Instantiate(gRewardItem_HUD) as GameObject;
                        UI_RewardItem_HUD script_ItemHUD = gItemHUD.GetComponent<UI_RewardItem_HUD>();

                        gItemHUD.transform.parent = trans_This;
                        gItemHUD.transform.localPosition = Vector3.zero;
                        gItemHUD.transform.localScale = Vector3.one;

                        script_ItemHUD.Init(lstHUDItemInfo_Struct[iCount].iPID, lstHUDItemInfo_Struct[iCount].iQty, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);

                    }

                    iCount++;
                }

                break;
                #endregion // Item Struct
            }

            // The first item shows on the first pass without waiting. Each later item follows
            // after fWaitTime.
            yield return new WaitForSeconds(fWaitTime);
        }
    }

    /// <summary> 연출을 중간에서 끊어준다 </summary>
    public void StopPlayer()
    {
        // Stops the loop immediately, without the end callback. It then empties both lists
        // (including the caller's), resets the index, rewinds every child and hides it.
        StopAllCoroutines();
        bOnPlay = false;

        lstHUDItemInfo_Struct.Clear();
        lstHUDItemInfo.Clear();
        iCount = 0;

        for (int i = 0; i < trans_This.childCount; i++)
        {
            trans_This.GetChild(i).GetComponent<UI_RewardItem_HUD>().EndHUD();
            trans_This.GetChild(i).gameObject.SetActive(false);
        }
    }
    #endregion //Function
}
