/*
 * Drives the targeting effects for a skill while it is dragged and released. Characters that can
 * be hit are kept in per-key lists: key -1 for the player's card drag, -2 for ReadyMagicBook with
 * bPlayer false, and a summoner's nUID for summoner skills. A Ready method fills the key's list
 * through CharManager, sets the HUD marker and effects, and then ContactBattleCryTarget either
 * marks every candidate or, for custom-area skills, records the key and skill for later range
 * checks. While the magic square is dragged, OnDragMagicSquare moves it and rect-tests each
 * candidate. OnCompleteBattleCryEfx prunes the list, shows the completion effect and resets the
 * marks 0.5 s later. _skillType is set during Ready, and Show, Hide and Move read it to pick their
 * effect, so a Ready call must come first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleCryEfxMgr : MonoSingleton<BattleCryEfxMgr>
{
    /// <summary>
    /// Direct children of this object's transform. Index 0 is the self effect placed at the
    /// summoner's empty area. Index 1 is the magic square parent whose children fill
    /// BattleCry_TeamEfx, so Awake needs at least two children.
    /// </summary>
    private Transform[] BattleCryDestination;
    /// <summary>
    /// Effects in pairs per buff type: index 2*type is the effect shown while placing and 2*type+1
    /// the completion effect.
    /// </summary>
    private GameObject[] BattleCry_TeamEfx;
    private bool _bPlayBattleCry = false;
    /// <summary>
    /// Candidate characters per key (-1, -2 or a summoner nUID); entries are replaced on each Ready
    /// and pruned on completion or death.
    /// </summary>
    private Dictionary<long, List<Char>> _dicBattleCry = new Dictionary<long, List<Char>>();

    /// <summary>
    /// Skill of the latest Ready call; Check_MagicSquareRange looks its data up again on every
    /// move.
    /// </summary>
    private int _iReadySkillPID;
    /// <summary>
    /// Buff type of the readied skill, set in SetSkillTargetEfx and used by GetMagicSquareindex.
    /// </summary>
    private int _skillType;
    /// <summary>
    /// Key and skill PID of the current custom-area skill, written by ContactBattleCryTarget and
    /// read by Check_MagicSquareRange. Because it is a struct field, its members are assigned in
    /// place.
    /// </summary>
    private SRANDOMTARGET _sRandomInfo;
    /// <summary>
    /// Pool of characters inside the square from which random-mode skills pick their targets.
    /// </summary>
    private List<Char> listCustomCharTarget_RandomOnly = new List<Char>();
    /// <summary>
    /// Countdown between random re-rolls, reduced by frame time in
    /// LoopTargetSelect_Random_NonCoroutine.
    /// </summary>
    private float fTargetDelayTime = 0f;

    protected override void Awake()
    {
        base.Awake();

        var magicSqureEffRootTR = cachingTR;
        var trCount = magicSqureEffRootTR.childCount;
        BattleCryDestination = new Transform[trCount];
        for(int i = 0; i < trCount; ++i)
        {
            BattleCryDestination[i] = magicSqureEffRootTR.GetChild(i);
        }

        // Only child 1's children become team effects, and each starts hidden until a skill shows
        // it.
        trCount = BattleCryDestination[1].childCount;
        BattleCry_TeamEfx = new GameObject[trCount];
        for(int i = 0; i < trCount; ++i)
        {
            BattleCry_TeamEfx[i] = BattleCryDestination[1].GetChild(i).gameObject;
            BattleCry_TeamEfx[i].gameObject.SetActive(false);
        }
    }

    protected override void OnDestroy()
    {
        BattleCryDestination = null;
        BattleCry_TeamEfx = null;

        Util.ListDeleteAll(listCustomCharTarget_RandomOnly);
        Util.DicDeleteAllToKeyLong(_dicBattleCry);

        base.OnDestroy();
    }

    //---진격의함성 이펙트 및 타겟
    private void SetActiveEfx(bool bActive)
    {
        // Covers both the self effect and the square parent.
        for (int i = 0; i < BattleCryDestination.Length; i++)
            BattleCryDestination[i].gameObject.SetActive(bActive);
    }
    public void SetActiveEfxSelf(bool bActive)
    {
        // Touches only the self effect at index 0, leaving the magic square as it is.
        if (null != BattleCryDestination[0].gameObject)
            BattleCryDestination[0].gameObject.SetActive(bActive);
    }

    private void SetSkillTargetEfx(PlayerCharInfo pci, Info_Skill.eBATTLE_CRY_TARGET targetType, Info_Skill.Master_Skill skilldata, bool bVisibleEffect = true)
    {
        // The buff type feeds both the HUD state and the choice of magic square effect pair.
        _skillType = MonoSingleton<Info_Manager>.instance.Skill.Get_Skill_Buff_Type(skilldata);
        switch (targetType)
        {
            case Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM:
            case Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM:
            case Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM:
                // Custom-area skills never use the self marker; they prepare the square at the
                // skill's zone size instead.
                HudMgr.SetActiveBattleCryOneselfState(false);

                SetTargetMagicSquare(bVisibleEffect, skilldata.fMagicZoneSize);

                break;
            case Info_Skill.eBATTLE_CRY_TARGET.ONESELF:
                HudMgr.SetBattleCryOneselfState(skilldata, _skillType);
                break;
            default:
                // Other target types show the self marker only when pci passes the TargetCharType
                // condition; ReadyMagicBook passes null, so there it is hidden.
                bool bIsSactifice = false;
                if (pci != null)
                    bIsSactifice = MonoSingleton<Info_Manager>.instance.Char.Check_SkillCondition_One(pci.charMasterRef, skilldata.TargetCharType);

                if (bIsSactifice)
                {
                    HudMgr.SetBattleCryOneselfState(skilldata, _skillType);
                }
                else
                {
                    HudMgr.SetActiveBattleCryOneselfState(false);
                }

                break;
        }
    }

    private void SetTargetMagicSquare(bool bVisibleEffect, float fMagicZoneSize)
    {
        // Moves the square parent to 250 units right of the map start, then hides every effect at
        // base scale 1.5. The parent is turned on here but the chosen effect is only scaled;
        // Show_MagicSquare activates it. For example, fMagicZoneSize 2 gives scale 3.
        Vector3 vecConstScale = new Vector3(1.5f, 1.5f, 1.5f);
        BattleCryDestination[1].transform.position = new Vector3(MonoSingleton<StageManager>.instance.Get_CurrMapStartPosX() + 250, 0, 0);
        for (int i = 0; i < BattleCry_TeamEfx.Length; i++)
        {
            BattleCry_TeamEfx[i].SetActive(false);
            BattleCry_TeamEfx[i].transform.localScale = vecConstScale;
        }

        if (bVisibleEffect)
        {
            int nIndex = GetMagicSquareindex(false);
            BattleCryDestination[1].gameObject.SetActive(true);
            BattleCry_TeamEfx[nIndex].transform.localScale = vecConstScale * fMagicZoneSize;
        }
    }

    private int GetMagicSquareindex(bool bBattleCryComplete)
    {
        int nIndex = 0;
        // Index is type*2, plus 1 for the completion effect; _skillType 2 gives 4 while placing
        // and 5 on completion.
        nIndex = _skillType << 1;
        if (bBattleCryComplete)
            nIndex += 1;

        return nIndex;
    }

    public void Hide_MagicSquare()
    {
        int index = GetMagicSquareindex(false);
        // A type with no effect pair leaves nothing to hide.
        if (index >= BattleCry_TeamEfx.Length)
            return;

        BattleCry_TeamEfx[index].SetActive(false);
    }

    public void Show_MagicSquare()
    {
        int index = GetMagicSquareindex(false);
        // Turns on the parent, hides the pair's completion effect and then shows the placing
        // effect.
        BattleCry_TeamEfx[index].transform.parent.gameObject.SetActive(true);

        if (BattleCry_TeamEfx[index + 1] != null)
            BattleCry_TeamEfx[index + 1].SetActive(false);
        BattleCry_TeamEfx[index].SetActive(true);
    }

    //---진격의함성 대상자 체크
    // 스킬이 드래그 시작되었을 때
    public void ReadyMagicBook(bool bPlayer, int skillPID)
    {
        Info_Skill.Master_Skill data;
        // Does nothing when no skill data exists for the PID.
        bool bResult = MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out data);

        if (bResult)
        {
            ReadyMagicBook(bPlayer, data);
        }
    }

    public void ReadyMagicBook(bool bPlayer, Info_Skill.Master_Skill sSkillInfo)
    {
        if (sSkillInfo == null)
            return;

        // Order matters: the random pool is cleared, the old list is emptied and SelectSkillTarget
        // hides the effects before a fresh list is fetched and stored.
        listCustomCharTarget_RandomOnly.Clear();

        _iReadySkillPID = sSkillInfo.iPID;

        // The player's drag uses key -1 and the other side's uses -2, so the two never share a
        // list.
        long nUID = bPlayer ? -1 : -2;
        ClearBattleCryCharList(nUID);
        SelectSkillTarget(nUID);

        Info_Skill.eBATTLE_CRY_TARGET targetType = Info_Skill.ConvSkillTargetToBattleCryTarget(sSkillInfo.eTagetType);
        _dicBattleCry[nUID] = MonoSingleton<CharManager>.instance.GetBattleCryTargetTypeCharList(bPlayer, targetType, sSkillInfo);

        // With pci null the default branch hides the self marker, and custom types prepare a
        // visible square.
        SetSkillTargetEfx(null, targetType, sSkillInfo);

        ContactBattleCryTarget(nUID, targetType, _iReadySkillPID, sSkillInfo);
    }

    public void MySummoner_ReadyBattleCry(PlayerCharInfo pci, Info_Skill.Master_Skill sSkillInfo)
    {
        if (pci == null || sSkillInfo == null)
            return;

        var targetType = Info_Skill.ConvSkillTargetToBattleCryTarget(sSkillInfo.eTagetType);
        // Custom-area skills take the square path; all other types place the self effect at the
        // summoner.
        if (targetType == Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM
             || targetType == Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM
             || targetType == Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM)
        {
            ReadyTargetRange(pci.nUID, sSkillInfo, targetType);
        }
        else if (pci != null)
        {
            ReadyBattleCry(pci, sSkillInfo, targetType);
        }
    }

    /// <summary>
    /// Same steps as ReadyMagicBook, but keyed by the summoner's nUID and always on the player's
    /// side. The square is prepared hidden and hidden again at the end, so only a later Show makes
    /// it visible.
    /// </summary>
    private void ReadyTargetRange(long nUID, Info_Skill.Master_Skill sSkillInfo, Info_Skill.eBATTLE_CRY_TARGET targetType)
    {
        listCustomCharTarget_RandomOnly.Clear();

        _iReadySkillPID = sSkillInfo.iPID;

        ClearBattleCryCharList(nUID);
        _dicBattleCry[nUID] = MonoSingleton<CharManager>.instance.GetBattleCryTargetTypeCharList(true, targetType, sSkillInfo);

        SetSkillTargetEfx(null, targetType, sSkillInfo, false);

        ContactBattleCryTarget(nUID, targetType, _iReadySkillPID, sSkillInfo);

        Hide_MagicSquare();
    }

    private void ReadyBattleCry(PlayerCharInfo pci, Info_Skill.Master_Skill sSkillInfo, Info_Skill.eBATTLE_CRY_TARGET targetType)
    {
        Info_Char.Master_Char charData = pci.charMasterRef;

        long nUID = pci.nUID;

        listCustomCharTarget_RandomOnly.Clear();

        // The PID comes from the character's BattleCrySkillPID rather than from sSkillInfo.iPID.
        _iReadySkillPID = charData.BattleCrySkillPID;

        // The existing list, or a new one when missing, is filled by ref and then stored under the
        // key.
        List<Char> charList = GetBattleCryCharList(nUID);
        MonoSingleton<CharManager>.instance.GetBattleCryTargetTypeCharList(true, targetType, sSkillInfo, ref charList);
        _dicBattleCry[nUID] = charList;

        // Clears old marks and effects for this summoner before placing the self effect and HUD.
        BattleCryEffectApplyRadius(pci, targetType, charData.Position, sSkillInfo);

        ContactBattleCryTarget(nUID, targetType, _iReadySkillPID, sSkillInfo);

        Hide_MagicSquare();
    }

    // 지정된 범위가 없는 경우 : 스킬 발동시 해당 팀 전체 범위
    // 지정된 범위 : 스킬 발동시 마법진 범위
    // 스킬을 취소했을 때
    public void SelectSkillTarget(long nUID)
    {
        // Prunes the list to living characters that are still marked, then hides every effect and
        // the self marker.
        if (TryGetBattleCryCharList(nUID, out List<Char> charList) && charList != null)
        {
            AdjustBattleCryCharList(charList);
        }

        SetActiveEfx(false);
        HudMgr.SetActiveBattleCryOneselfState(false);
    }

    private bool TryGetBattleCryCharList(long key, out List<Char> charList)
    {
        charList = null;
        // Returns false when the dictionary is null; a key holding a null list returns true with
        // null.
        return _dicBattleCry == null ? false : _dicBattleCry.TryGetValue(key, out charList);
    }

    /// <summary>
    /// A missing key yields a new empty list that is not stored unless the caller stores it.
    /// </summary>
    public List<Char> GetBattleCryCharList(long key, bool bAllocIfNotExist = true)
    {
        TryGetBattleCryCharList(key, out List<Char> charList);
        if (charList == null && bAllocIfNotExist)
        {
            charList = new List<Char>();
        }

        return charList;
    }


    private void ContactBattleCryTarget(long uid, Info_Skill.eBATTLE_CRY_TARGET targetType, int iskillpid, Info_Skill.Master_Skill skillData)
    {
        // Custom-area skills mark nobody here; they only record the key and PID, and only when the
        // PID is positive. All other types mark each living candidate with the skill data.
        if (targetType == Info_Skill.eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM
            || targetType == Info_Skill.eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM
            || targetType == Info_Skill.eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM)
        {
            if (iskillpid > 0)
            {
                _sRandomInfo.uid = uid;
                _sRandomInfo.skillpid = iskillpid;
            }
        }
        else
        {
            List<Char> charList = GetBattleCryCharList(uid);

            foreach (var charChar in charList)
            {
                if (charChar == null)  continue;

                if (charChar.IsDead()) continue;

                charChar.SetTargetBattleCry(skillData);
            }
        }
    }

    // 스킬을 드래그하여 놓지 않았을 때
    public void ResetSkillTarget(long nUID)
    {
        // Clears marks through CharManager, then hides effects and unmarks this key's list.
        MonoSingleton<CharManager>.instance.ResetTargetBattleCry();
        MonoSingleton<BattleCryEfxMgr>.instance.BattleCryEffectFalse(nUID);
    }

    private void BattleCryEffectApplyRadius(PlayerCharInfo pci, Info_Skill.eBATTLE_CRY_TARGET targetType, int iPosition, Info_Skill.Master_Skill skildata)
    {
        // Resets this summoner's marks and effects before showing the self effect.
        BattleCryEffectFalse(pci.nUID);

        BattleCryDestination[0].gameObject.SetActive(true);

        Vector3 effPos = MonoSingleton<CharManager>.instance.Check_Summoner_EmptyArea();
        // z is fixed at 300 before the effect and the HUD marker are placed, and the HUD receives
        // the position by ref.
        effPos.z = 300f;
        BattleCryDestination[0].position = effPos;
        HudMgr.SetBattleCryOneselfStatePos(ref effPos);

        SetSkillTargetEfx(pci, targetType, skildata);
    }

    public void Check_MagicSquareRange(ref Vector3 posMagicSquare)
    {
        if (!TryGetBattleCryCharList(_sRandomInfo.uid, out List<Char> charList))
            return;

        if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(_iReadySkillPID, out Info_Skill.Master_Skill skillMaster))
            return;

        // Values below 20 mean random mode: characters in the square are pooled and
        // iTargetInfoValue of them are picked. Otherwise everyone in the square is marked
        // directly.
        bool bIsRandom = skillMaster.iTargetInfoValue < 20;

        if (charList != null && charList.Count > 0)
        {
            List<Char> exceptionChars = new List<Char>();
            Char charSummoner = null;
            // The summoner is chosen from the stored key, and characters returned by both
            // exception target settings are skipped below.
            if (_sRandomInfo.uid <= 0)
            {
                charSummoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
            }
            else if (_sRandomInfo.uid == -2)
            {
                charSummoner = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
            }

            if (charSummoner != null)
            {
                Char[] exception = MonoSingleton<SkillManager>.instance.TargetSetting(charSummoner, (int)skillMaster.eTargetType_Exception, skillMaster);

                if (exception != null)
                    exceptionChars.AddRange(exception.ToList());

                exception = MonoSingleton<SkillManager>.instance.TargetSetting(charSummoner, (int)skillMaster.eTargetType_Exception2, skillMaster);

                if (exception != null)
                    exceptionChars.AddRange(exception.ToList());
            }

            foreach (var charChar in charList)
            {
                if (charChar == null) continue;

                if (charChar.IsDead()) continue;
                if (exceptionChars.Contains(charChar)) continue;

                // Inside the square a character joins the pool or is marked; outside it is
                // unmarked and leaves the pool.
                bool bIsApply = CheckColRange(charChar, ref posMagicSquare, skillMaster.fMagicZoneSize);
                if (bIsApply)
                {
                    if (bIsRandom)
                    {
                        if (!listCustomCharTarget_RandomOnly.Contains(charChar))
                            listCustomCharTarget_RandomOnly.Add(charChar);
                    }
                    else
                    {
                        charChar.SetTargetBattleCry(_sRandomInfo.skillpid);
                    }
                }
                else
                {
                    charChar.SetTargetBattleCry(0);
                    if (bIsRandom && listCustomCharTarget_RandomOnly.Contains(charChar))
                        listCustomCharTarget_RandomOnly.Remove(charChar);
                }
            }
            exceptionChars.Clear();
            exceptionChars = null;
        }

        // In random mode the player summoner's exceptions and any dead characters leave the pool
        // before a throttled pick.
        if (bIsRandom)
        {
            Char charSummoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
            Char[] exception = MonoSingleton<SkillManager>.instance.TargetSetting(charSummoner, (int)skillMaster.eTargetType_Exception, skillMaster);
            Char[] exception2 = MonoSingleton<SkillManager>.instance.TargetSetting(charSummoner, (int)skillMaster.eTargetType_Exception2, skillMaster);

            ExceptionTarget(exception, exception2);
            Exception_DeadCheck();

            LoopTargetSelect_Random_NonCoroutine(skillMaster.iTargetInfoValue, _iReadySkillPID);
        }
    }

    public void Move_MagicSquare(ref Vector3 vecPos)
    {
        int stageXpos = MonoSingleton<StageManager>.instance.Get_CurrMapStartPosX();
        // The incoming position is taken as relative to the map start; it is shifted by that start
        // and 80 units up, and the caller sees the shifted value through ref.
        vecPos.x += stageXpos;

        vecPos.y += 80;
        // Both the placing effect and its parent follow the pointer before the range test runs at
        // the same position.
        BattleCry_TeamEfx[GetMagicSquareindex(false)].transform.position = vecPos;
        BattleCryDestination[1].transform.position = vecPos;
        Check_MagicSquareRange(ref vecPos);
    }

    private void ExceptionTarget(Char[] exceptionChars, Char[] exceptionChars2)
    {
        // Both exception arrays are merged, and each member is removed from the random pool.
        List<Char> exceptionChar = new List<Char>();
        if (exceptionChars != null)
            exceptionChar.AddRange(exceptionChars);

        if (exceptionChars2 != null)
            exceptionChar.AddRange(exceptionChars2);

        for (int i = 0; i < exceptionChar.Count; ++i)
        {
            if (exceptionChar[i] == null) continue;

            if (listCustomCharTarget_RandomOnly.Contains(exceptionChar[i]))
            {
                listCustomCharTarget_RandomOnly.Remove(exceptionChar[i]);
            }
        }
        exceptionChar.Clear();
        exceptionChar = null;
    }

    private void Exception_DeadCheck()
    {
        // Walks backward so RemoveAt does not skip the entry after a removed one.
        for (int i = listCustomCharTarget_RandomOnly.Count - 1; i >= 0; i--)
        {
            if (listCustomCharTarget_RandomOnly[i].IsDead())
                listCustomCharTarget_RandomOnly.RemoveAt(i);
        }
    }

    private void LoopTargetSelect_Random_NonCoroutine(int targetCount, int skillPID)
    {
        // Re-rolls only when the timer has run out. Since every drag move calls this, picks change
        // at most every 0.5 s at normal time scale and every 0.05 s otherwise.
        fTargetDelayTime -= Time.deltaTime;
        if (fTargetDelayTime > 0) return;

        List<int> rangeIndex = new List<int>();
        rangeIndex.Clear();

        int aliveCount = 0;
        for (int i = 0; i < listCustomCharTarget_RandomOnly.Count; ++i)
        {
            if (listCustomCharTarget_RandomOnly[i] != null)
                aliveCount++;
        }

        // Picks targetCount distinct indices. If more are asked for than non-null entries, the
        // count is lowered and the loop restarts from zero; for example, 3 targets with 2 non-null
        // entries become 2. Indices already picked, or pointing at null or dead entries, are drawn
        // again.
        for (int i = 0; i < targetCount; ++i)
        {
            if (targetCount > aliveCount)
            {
                targetCount = aliveCount;
                rangeIndex.Clear();
                i = -1;
                continue;
            }

            int randomIndex;
            UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
            randomIndex = UnityEngine.Random.Range(0, listCustomCharTarget_RandomOnly.Count);

            bool bCheck = CheckEqualIndex(listCustomCharTarget_RandomOnly, randomIndex, rangeIndex);

            if (!bCheck)
            {
                rangeIndex.Add(randomIndex);
            }
            else
            {
                i--;
                continue;
            }
        }

        // Every pool member is unmarked and its color reset before the new picks are marked, so
        // only the current subset stays marked.
        HudMgr.SetActiveBattleCryOneselfState(false);

        for (int i = 0; i < listCustomCharTarget_RandomOnly.Count; ++i)
        {
            if (null == listCustomCharTarget_RandomOnly[i]) continue;
            listCustomCharTarget_RandomOnly[i].SetTargetBattleCry(0);
            listCustomCharTarget_RandomOnly[i].ResetTargetOnColor();
        }

        for (int i = 0; i < rangeIndex.Count; ++i)
        {
            // An index of -1 turns the self marker on instead of marking a character.
            if (rangeIndex[i] == -1)
            {
                HudMgr.SetActiveBattleCryOneselfState(true);
            }
            else if (rangeIndex[i] < 0 || rangeIndex[i] >= listCustomCharTarget_RandomOnly.Count)
            {
                Debug.LogError("LoopTargetSelect_Random(), index error!!!");
                continue;
            }
            else
            {
                if (null == listCustomCharTarget_RandomOnly[rangeIndex[i]]) continue;
                listCustomCharTarget_RandomOnly[rangeIndex[i]].SetTargetBattleCry(skillPID);
            }
        }

        if (TimeUtil.timeScale == 1.0f)
        {
            fTargetDelayTime = 0.5f;
        }
        else
        {
            fTargetDelayTime = 0.05f;
        }
    }

    private bool CheckEqualIndex(List<Char> lst, int destidx, List<int> rangeidx)
    {
        // Returns true, meaning draw again, when the entry is null or dead or the index was
        // already picked.
        bool bCheck = false;
        bCheck = CheckDeadState(lst, destidx);
        if (bCheck == true)
            return true;

        bCheck = false;
        for (int i = 0; i < rangeidx.Count; ++i)
        {
            if (rangeidx[i] == destidx)
            {
                bCheck = true;
                break;
            }
        }

        return bCheck;
    }

    private bool CheckDeadState(List<Char> lst, int idx)
    {
        int count = lst.Count;
        if (count == 0) return false;

        // An empty list or an index out of range counts as not dead, and so does any exception,
        // which is logged.
        if (idx < 0 || idx >= count) return false;

        try
        {
            Char charChar = lst[idx];
            if (null == charChar)
                return true;

            if (charChar.IsDead())
                return true;

        }
        catch
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "IngameManager::CheckDeadState() Error");
        }

        return false;
    }

    public bool CheckColRange(Char charTarget, ref Vector3 posMagicSquare, float zoneSize)
    {
        // A zero position means no square is placed, so nothing is in range.
        if (posMagicSquare == Vector3.zero)
            return false;

        if (charTarget == null) return false;

        if (charTarget.IsDead()) return false;

        // Only the character's x and y are tested; z is dropped by the Vector2 conversion.
        Vector2 carPos = charTarget.cachingTR.position; //현재 체크될 유닛의 좌표

        float pib = 720 / CameraEffector.GetUICamera().pixelHeight;

        Vector3 tempPos = posMagicSquare;
        // The test rect is centered 20*pib below the square and spans 330 by 160 units times the
        // zone size. For example, zone 1 centered at (500, 200) before the shift covers x 335 to
        // 665 and y 120 to 280.
        tempPos.y -= 20 * pib;
        float width = 330.0f * zoneSize;
        float height = 160.0f * zoneSize;


        Rect rtRange = new Rect(tempPos.x - width/2, tempPos.y - height/2, width, height);

        if (rtRange.Contains(carPos))
        {
            return true;
        }

        return false;
    }

    public void OnCompleteBattleCryEfx(UI_InGameUI_Card uiCard)
    {
        var uid = uiCard.nCard_UID;                          // Server 스펠카드의 경우, ID가 다름.
        // Prunes the card's list, keeping a fallback entry for magic-square cards.
        AdjustBattleCryCharList(uid, uiCard);

        // The completion effect only appears when the square parent is active, drawn with sorting
        // order 9.
        if (BattleCryDestination[1].gameObject.activeSelf)
        {
            int nIndex = GetMagicSquareindex(true);

            SortingOrderUtil.SetOrder(BattleCry_TeamEfx[nIndex], 9);
            BattleCry_TeamEfx[nIndex].SetActive(true);
        }

        // The marks stay visible for 0.5 s before ResetSkillTarget clears them.
        StartCoroutine(co_CompleteBattleCry(uid));
    }

    IEnumerator co_CompleteBattleCry(long nUID)
    {
        yield return new WaitForSeconds(0.5f);

        MonoSingleton<BattleCryEfxMgr>.instance.ResetSkillTarget(nUID);  // 해제
    }

    //---진격의함성 이펙트 종료
    public void BattleCryEffectFalse(long uid)
    {
        // Hides every effect and unmarks each character of the key's list, but the list itself is
        // kept.
        HudMgr.SetActiveBattleCryOneselfState(false);

        for (int i = 0; i < BattleCryDestination.Length; i++)
            BattleCryDestination[i].gameObject.SetActive(false);

        if (_dicBattleCry.ContainsKey(uid))
        {
            List<Char> charList = _dicBattleCry[uid];
            for (int i = 0; i < charList.Count; ++i)
            {
                if (charList[i] == null) continue;

                charList[i].SetTargetBattleCry(0);
            }
        }
    }

    public void ClearBattleCryCharList(long key)
    {
        if (_dicBattleCry != null && TryGetBattleCryCharList(key, out List<Char> charList) && charList != null)
        {
            charList.Clear();
        }
    }

    public void AdjustBattleCryCharList(long key, UI_InGameUI_Card uiCard)
    {
        if (_dicBattleCry != null && TryGetBattleCryCharList(key, out List<Char> charList) && charList != null && charList.Count > 0)
        {
            // The first entry is captured before pruning, because pruning may empty the list.
            Char charPahamut = charList[0];
            AdjustBattleCryCharList(charList);

            // 용군단(IsUseMagicSquare)의 경우, 마법진 내에 아무도 없을 수 있고 그 경우 용군단 공격이 나가지 않고 게임이 멈춤.
            // 이런 예외 상황을 방지하기 위해 charList[0]을 넣어 줌. 이렇게 하면 Char::SetTargetBattleCry()는 불려도
            // UI_InGameUI::SetTargetBattleCryUI()는 안불림. 그래서 charPahamut은 마법진에 걸린 유닛으로 표시되지 않음.
            // 어차피 SetActiveEfx(false)여서 마법진 벗어나면 공격 못받음. 마법진 배경으로 들어오면 걸림.
            if (charList.Count == 0 && uiCard != null && uiCard.Check_Use_MagicSquare())
            {
                charList.Add(charPahamut);
            }
        }
    }

    private void AdjustBattleCryCharList(List<Char> charList)
    {
        // Walks backward while removing null, dead and no-longer-marked characters.
        for (int i = charList.Count - 1; i >= 0; --i)
        {
            Char charChar = charList[i];
            if (charChar == null || charChar.IsDead() || !charChar.IsTargetBattleCry())
            {
                charList.Remove(charChar);
            }
        }
    }

    public void SetBattleCryCharLayer(long key, int nSortOrder)
    {
        // Applies one renderer sorting order to every non-null character of the key's list.
        if (_dicBattleCry != null && TryGetBattleCryCharList(key, out List<Char> charList))
        {
            SetBattleCryCharRenderSortingOrder(charList, nSortOrder);
        }
    }

    private static void SetBattleCryCharRenderSortingOrder(List<Char> charList, int nSortOrder)
    {
        if (charList != null)
        {
            foreach (var charChar in charList)
            {
                if (charChar != null)
                    charChar.SetRendererSortingOrder(nSortOrder);
            }
        }
    }

    public void SetBattleCryCharLayerAndResetSkillPlayMotionFlag(long key, int nSortOrder)
    {
        // Same as SetBattleCryCharLayer, but each character also gets its skill motion flag reset.
        if (_dicBattleCry != null && TryGetBattleCryCharList(key, out List<Char> charList))
        {
            SetBattleCryCharLayerAndResetSkillPlayMotionFlag(charList, nSortOrder);
        }
    }
    
    private void SetBattleCryCharLayerAndResetSkillPlayMotionFlag(List<Char> charList, int nSortOrder)
    {
        if (charList != null)
        {
            foreach (var charChar in charList)
            {
                if (charChar != null)
                    charChar.SetRendererSortingOrderAndResetSkillPlayMotionFlag(nSortOrder);
            }
        }
    }

    public void TargetSummoner_ReleaseBattleCry(long nUID)
    {
        // Clears the play flag, empties the list and then resets the marks and effects for the
        // key.
        SetPlayBattleCry(false);
        ClearBattleCryCharList(nUID);
        ResetSkillTarget(nUID);
    }

    public void OnReleaseSkillPauseAnimation(int nSortOrder)
    {
        // Remove Window, show Map - summoner, monster
        // 전부 되돌림.
        Dictionary<long, List<Char>>.Enumerator it = _dicBattleCry.GetEnumerator();
        while (it.MoveNext())
        {
            KeyValuePair<long, List<Char>> pair = it.Current;
            List<Char> charList = pair.Value;

            SetBattleCryCharLayerAndResetSkillPlayMotionFlag(charList, nSortOrder);
        }
    }

    public void OnCharDead(Char charDead)
    {
        if (_dicBattleCry != null && _dicBattleCry.Count > 0)
        {
            Dictionary<long, List<Char>>.Enumerator it = _dicBattleCry.GetEnumerator();
            while (it.MoveNext())
            {
                KeyValuePair<long, List<Char>> pair = it.Current;
                List<Char> charList = pair.Value;

                // The dead character leaves every list, but only its first occurrence in each.
                charList.Remove(charDead);
            }
        }
    }

    public bool IsPlayBattleCry()
    {
        // Reports the flag set by SetPlayBattleCry, which TargetSummoner_ReleaseBattleCry and
        // OnGameEnd clear.
        return _bPlayBattleCry;
    }

    public void SetPlayBattleCry(bool bPlay)
    {
        _bPlayBattleCry = bPlay;
    }


    public void OnSpellCardDragInCancelArea()
    {
        // The cancel area only resets marks and keeps the player's list, while drag end also
        // empties it.
        long nUID = -1;
        ResetSkillTarget(nUID);
        Hide_MagicSquare();
    }

    public void OnSpellCardDragCancel()
    {
        OnSpellCardDragEnd();
    }

    public void OnSpellCardDragEnd()
    {
        long nUID = -1;
        ClearBattleCryCharList(nUID);
        ResetSkillTarget(nUID);
        Hide_MagicSquare();
    }

    public void OnDragMagicSquare(ref Vector3 vecMagicSquarePos)
    {
        // Shows the square for the current _skillType, then moves it and reruns the range test.
        Show_MagicSquare();
        MonoSingleton<BattleCryEfxMgr>.instance.Move_MagicSquare(ref vecMagicSquarePos);
    }

    public void OnGameEnd()
    {
        // Stops any pending delayed reset, then clears the play flag and hides the effects.
        StopAllCoroutines();
        SetPlayBattleCry(false);
        SetActiveEfx(false);
    }

    /// <summary>
    /// Key and skill PID kept between ContactBattleCryTarget and the range checks.
    /// </summary>
    private struct SRANDOMTARGET
    {
        public long uid;
        public int skillpid;
    }
}
