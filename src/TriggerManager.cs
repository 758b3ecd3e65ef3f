/*
 * Keeps a list of runtime triggers for each character, built from the trigger table, along with
 * player-side and monster-side rosters keyed by instance ID, and answers game events raised
 * through SetEvent. SetEvent has TargetSearch pick the first ready trigger whose three data kinds
 * equal the event's conditions. That trigger's target scope decides which characters are tried as
 * candidates. For each candidate, the kind-specific condition checks run, and if they pass and the
 * trigger's delay and use count allow, PlaySkill acts on the trigger's owner. It plays a skill,
 * runs a registered special rule, or sets up a battle cry. Characters enter and leave through
 * Create_CharObject and Delete_CharObject, which keep the rosters and counts in step with the
 * create, delete and count events they raise. InitData, also run from UnLoad, clears all state
 * before registering the special-rule handlers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The single instance is reached through MonoSingleton&lt;TriggerManager&gt;.instance, which is
/// the accessor PlaySkill uses for its special-rule calls.
/// </summary>
public class TriggerManager : MonoSingleton<TriggerManager>
{
	/// <summary>
	/// These are the keys of dicTriggerSpecialEvent. Init_TriggerSpecialEvent registers a handler
	/// for every value except NONE, so a trigger whose specialRules is NONE never takes the
	/// special-rule path in PlaySkill.
	/// </summary>
	public enum eSPECIAL_RULES
	{
		NONE	 					,
		GIVE_DAMAGE_TO_SOME_EVENT	,		
		CREATE_CHAR_SOME_EVENT		,
		DELETE_CHAR_SOME_EVENT		,
	}

	// Event kinds under the names the character and spell code raise them with.
	public static class CHAR_EVENT
	{
		public const int Revival = Info_Trigger.Define_KindData.KIND_USE_REVIAL_SKILL;
		/// <summary>
		/// BeHitMotionEnd and EVENT_TIME_TYPE.Am_I_GetDamage both resolve to KIND_ATTACK_DAMAGE, so
		/// an event raised under either name matches the same trigger rows.
		/// </summary>
		public const int BeHitMotionEnd = Info_Trigger.Define_KindData.KIND_ATTACK_DAMAGE;
	}

	public static class EVENT_TIME_TYPE
	{
		public const int Am_I_GetDamage = Info_Trigger.Define_KindData.KIND_ATTACK_DAMAGE;
	}

	public static class EEventType
	{
		public const int USE_SPELL = Info_Trigger.Define_KindData.KIND_USE_SPELLCARD;
	}
		
	/// <summary>
	/// This is a value type. A copy read from _DicTriggerListInfo shares its listTrigger List
	/// object with the stored entry. Changes to goTrigger or bActive on the copy stay local until
	/// the copy is written back through the indexer, as both Delete_Trigger overloads do.
	/// TargetSearch skips any entry whose bActive is false or whose goTrigger is null.
	/// </summary>
	public struct sTriggerListInfo
	{
		public Char_Skill_Object goTrigger;
		public List<Info_Trigger.RunTime_Trigger> listTrigger;
		public bool   bActive;
	}
	
	/// <summary>
	/// These are side tallies kept next to the rosters. Each Create_CharObject for a tagged
	/// character raises one, each delete lowers it with a floor of zero, and Init_Trigger resets
	/// both. A character created twice with the same instance ID is counted twice while its roster
	/// holds a single entry.
	/// </summary>
	private int PlayerListCount = 0;
	private int MonsterListCount = 0;
	// 트리거 기능 On/Off
	public bool bUseTrigger = true;
	/// <summary>
	/// Trigger lists keyed by the owning character object. Add_Trigger creates an entry on first
	/// use, and Delete_Trigger only deactivates one. Entries are removed only by Delete_CharObject
	/// and Clear_TriggerListObject.
	/// </summary>
	private Dictionary<Char , sTriggerListInfo> _DicTriggerListInfo 
						= new Dictionary<Char , sTriggerListInfo>();
	/// <summary>
	/// The rosters are keyed by GetInstanceID(). SetEvent walks them to reach team, enemy or all
	/// targets, and Caculation_ObjectCount counts over them. Create_CharObject fills them by tag,
	/// so a character with neither tag is never listed.
	/// </summary>
	private Dictionary<int , Char> lstPlayerObject  = new Dictionary<int , Char>();
	private Dictionary<int , Char> lstMonsterObject = new Dictionary<int , Char>();    
    /// <summary>
    /// Filled only by Init_TriggerSpecialEvent and emptied by Clear_TriggerListObject, so between a
    /// clear and the next InitData no special rule is registered.
    /// </summary>
    private Dictionary<eSPECIAL_RULES, TriggerSpecialEvent_Base>    dicTriggerSpecialEvent 
                = new Dictionary<eSPECIAL_RULES, TriggerSpecialEvent_Base>(); 

    public bool IsTriggerSpecialRules(eSPECIAL_RULES rule)
    {
        return dicTriggerSpecialEvent.ContainsKey(rule);
    }

	public void Clear_TriggerListObject()
	{
		lstPlayerObject.Clear();
		lstMonsterObject.Clear();
        dicTriggerSpecialEvent.Clear();
        ClearRunTimeTrigger();
        _DicTriggerListInfo.Clear();
	}

    /// <summary>
    /// Uses the indexer, so a rule with no handler throws KeyNotFoundException; PlaySkill calls
    /// IsTriggerSpecialRules first. The hit and attacker objects, the trigger row and the event's
    /// extra data are passed straight to the handler.
    /// </summary>
    public void RunTriggerSpecialRules(GameObject goHit, GameObject goAttacker, Info_Trigger.Master_Trigger trigger, params object[] objs)
    {
        dicTriggerSpecialEvent[trigger.specialRules].RunSpecialEvent(goHit, goAttacker, trigger, objs);
    }
    private void FixedUpdate()
    {
        if (bUseTrigger == false) return;

        // Delays are counted in physics steps, not seconds. Each FixedUpdate call subtracts one
        // from a local run taken from every list entry whose delay is above zero, in every entry
        // of _DicTriggerListInfo, active or not.
        foreach ( sTriggerListInfo per in _DicTriggerListInfo.Values)
        {
            foreach (Info_Trigger.RunTime_Trigger each in per.listTrigger)
            {
                Info_Trigger.RunTime_Trigger run = each;
                if (run.fDelayTime > 0)
                    run.fDelayTime--;
            }
        }   
    }

	// 초기화
	public void InitData()
    {
		// 리스트 초기화
		Init_Trigger();

        // Order matters: Init_Trigger clears dicTriggerSpecialEvent through
        // Clear_TriggerListObject, so the handlers must be registered after it.
        Init_TriggerSpecialEvent();
    }	
	
	//=================================================
	// [Delegate Override 함수]
	public override void UnLoad()
	{
		base.UnLoad();
		// After the base class unload, InitData clears every roster, count and trigger list and
		// registers the special-rule handlers again.
		InitData();
	}

	//=====================================
    // [ Object 관련 함수
   	// [ 캐릭터 생성시 호출 
	public void Create_CharObject(Char Value,List<int>lstDeleteIndex)
    {
        // A null character is ignored without raising any event.
        if (Value == null) return;

        int iInstanceID = Value.GetInstanceID();
        // The character is put into a roster before any event is raised, so the create and count
        // events below already see it in lstPlayerObject or lstMonsterObject. A character with
        // neither tag is not listed but still raises both events.
        if (Value.CompareTag(Char.PlayerTag))
        {
            PlayerListCount++;
            lstPlayerObject[iInstanceID] = Value;
        }
        else if (Value.CompareTag(Char.MonsterTag))
        {
            MonsterListCount++;
            lstMonsterObject[iInstanceID] = Value;
        }
        
        //--추가->생성 이벤트 필수적으로 호출해줌.
        SetEvent(Value, null, Info_Trigger.Define_KindData.KIND_CHAR, Info_Trigger.Define_OpData.CREATE, -1);

        // The create event above passes -1 as its third condition, so TargetSearch finds only rows
        // with DataKind3 -1. The count event then uses sub-kind 1 for a card and 2 for any other
        // character, with third condition 0. Caculation_ObjectCount applies its card-only filter
        // for sub-kind 1 and no state filter for 2, so a card's event counts only card-state
        // characters.
        if(Value.IsCharObjTypeCard() == true){
            SetEvent(Value, null, Info_Trigger.Define_KindData.KIND_CHAR_COUNT, 1, 0);
        }
        else{
        	SetEvent(Value, null, Info_Trigger.Define_KindData.KIND_CHAR_COUNT, 2, 0);
        }

        // Runs after the create events, so triggers removed here could still fire on this
        // character's own creation. The last index goes first, so each removal leaves the positions
        // of the ones still to remove as Add_Trigger returned them.
        if (lstDeleteIndex.Count >= 1 ){
			for(int i = lstDeleteIndex.Count - 1 ; i >= 0 ; i--){
				Delete_Trigger(Value, lstDeleteIndex[i]);
			}
		}
    }

	private System.Collections.IEnumerator CoTriggerCreateChar(Char Value, float timeSec)
	{
		// Waits timeSec seconds once, raises one KIND_CHAR event for Value with sub-kind 0 and
		// third condition 55, and ends. The loop body runs a single time because _exitLoop is set
		// to false on the first pass.
		bool _exitLoop = true;
		while(_exitLoop){
			yield return new WaitForSeconds(timeSec);
			SetEvent(Value, null, Info_Trigger.Define_KindData.KIND_CHAR, 0, 55);
            _exitLoop = false;
		}
		
		yield break;
	}

	// [ 캐릭터 삭제시 호출 
	public void Delete_CharObject(Char Value)
	{
        // Same null guard as Create_CharObject.
        if (Value == null) return;

        int iInstanceID = Value.GetInstanceID();
        if (Value.CompareTag(Char.PlayerTag)) {
			// Counts never drop below zero, even for a character that was never created through
			// this manager.
			if (PlayerListCount > 0) PlayerListCount--;
		}
		else if (Value.CompareTag(Char.MonsterTag)){
			if (MonsterListCount > 0) MonsterListCount--;
		}

		//--추가->소멸 이벤트 필수적으로 호출해줌.
		SetEvent(Value, null, Info_Trigger.Define_KindData.KIND_CHAR, Info_Trigger.Define_OpData.DELETE,0);

		//-- 트리거정보 삭제	
		if (_DicTriggerListInfo.ContainsKey(Value)) {
			// The delete event above is raised before this cleanup, so the departing character's
			// own triggers and its roster entry can still react to its removal. Clearing
			// listTrigger empties the List object itself before the entry is dropped.
			sTriggerListInfo eValue = _DicTriggerListInfo[Value];
			eValue.goTrigger = null;
            eValue.bActive = false;
			eValue.listTrigger.Clear();
			_DicTriggerListInfo.Remove(Value);
		}

        // Roster removal comes after the delete event but before the count event below, so that
        // count event sees the roster without this character.
        if (Value.CompareTag(Char.PlayerTag))
        {
            if (PlayerListCount >= 0 && lstPlayerObject.ContainsKey(iInstanceID)){
                lstPlayerObject.Remove(iInstanceID);
            }
        }
        else if (Value.CompareTag(Char.MonsterTag))
        {
            if (MonsterListCount >= 0 && lstMonsterObject.ContainsKey(iInstanceID)){
                lstMonsterObject.Remove(iInstanceID);
            }
        }

        // Same split as in Create_CharObject: sub-kind 1 for a card, 2 otherwise, third condition
        // 0.
        if(Value.IsCharObjTypeCard() == true)
        {
            SetEvent(Value, null, Info_Trigger.Define_KindData.KIND_CHAR_COUNT, 1, 0);
        }
        else
        {
            SetEvent(Value, null, Info_Trigger.Define_KindData.KIND_CHAR_COUNT, 2, 0);
        }
    }

    // [ 무덤 생성 ] 
    public void Create_GraveObject(Char goValue) { SetEvent(goValue, null, 13, 0, 0); SetEvent(goValue, null, 13, 2, 0); }
    // [ 무덤 삭제 ] 
    public void Delete_GraveObject(Char goValue) { SetEvent(goValue, null, 13, 1, 0); SetEvent(goValue, null, 13, 2, 0); }
    
    // [ 트리거 정보 초기화
    public void Init_Trigger()
    {
        // Clear_TriggerListObject empties every trigger list, then _DicTriggerListInfo, the
        // rosters and the special-rule table.
        Clear_TriggerListObject();
        foreach ( sTriggerListInfo each in _DicTriggerListInfo.Values){			
			sTriggerListInfo eValue = each;
			eValue.goTrigger = null;
			eValue.bActive = false;
			eValue.listTrigger.Clear();
		}
        
        // The counters are reset here and not in Clear_TriggerListObject, so calling that method
        // directly leaves them unchanged.
        PlayerListCount = 0;
        MonsterListCount = 0;
    }

    private void Init_TriggerSpecialEvent()
    {
        // Clears first because Dictionary.Add throws ArgumentException on a duplicate key. Each
        // call then registers one new handler object per non-NONE rule.
        dicTriggerSpecialEvent.Clear();
        dicTriggerSpecialEvent.Add(eSPECIAL_RULES.GIVE_DAMAGE_TO_SOME_EVENT, new TriggerSpecialEvent_GiveDamageToSomeEvent());
        dicTriggerSpecialEvent.Add(eSPECIAL_RULES.CREATE_CHAR_SOME_EVENT, new TriggerSpecialEvent_CreateCharSomeEvent());
        dicTriggerSpecialEvent.Add(eSPECIAL_RULES.DELETE_CHAR_SOME_EVENT, new TriggerSpecialEvent_DeleteCharSomeEvent());
    }

    // [ Trigger 등록  
    public int Add_Trigger(Char Value, int iTriggerID)
    {
        int iTriggerIndex = -1 ;
        // 0이면 스킬 셋팅이 없는 것이므로 Pass
        if (iTriggerID <= 0){
            return 0;
		}	
				
		if(_DicTriggerListInfo.ContainsKey(Value))
		{       
			// The table row is wrapped in a new runtime trigger whose delay starts at zero, so it
			// can fire on the next matching event.
			Info_Trigger.Master_Trigger   refInfo = Info_Manager.instance.Trigger.GetTriggerInfo(iTriggerID);
			
			//RunTime
            Info_Trigger.RunTime_Trigger runInfo = new Info_Trigger.RunTime_Trigger(refInfo);
			runInfo.fDelayTime = 0;
			
			_DicTriggerListInfo[Value].listTrigger.Add(runInfo);	
			// The returned position is the list's new Count, which makes it 1-based: a character's
			// first trigger yields 1, the second 2. Appending to an existing entry leaves its
			// bActive and goTrigger as they are.
			iTriggerIndex = _DicTriggerListInfo[Value].listTrigger.Count;	
		}
		else
		{
            // This is the character's first trigger, so a new entry is created as active, with the
            // character as its owner.
            sTriggerListInfo addValue = new sTriggerListInfo();
            addValue.listTrigger = new List<Info_Trigger.RunTime_Trigger>();

			Info_Trigger.Master_Trigger   refInfo = Info_Manager.instance.Trigger.GetTriggerInfo(iTriggerID);

			Info_Trigger.RunTime_Trigger runInfo = new Info_Trigger.RunTime_Trigger(refInfo);
			runInfo.fDelayTime = 0;			
									
			addValue.bActive = true;
			addValue.goTrigger = Value;
			addValue.listTrigger.Add(runInfo);  
			
			//Add
            iTriggerIndex = addValue.listTrigger.Count;	
			// Add cannot meet a duplicate key here, because ContainsKey returned false above.
			_DicTriggerListInfo.Add(Value, addValue);
		}	
        return iTriggerIndex;
    }
    
    // [ Trigger 등록해지  
	public void Delete_Trigger(Char goValue, int iTriggerIndex)
    {        
		sTriggerListInfo eValue;			
		// The index is the 1-based position Add_Trigger returned; only that trigger is removed, and
		// the entry is deactivated once its list is empty.
		if(_DicTriggerListInfo.TryGetValue(goValue, out eValue))
		{
			// RemoveAt shifts every later trigger down one slot, so a position returned earlier
			// for a higher index now points one slot lower.
			eValue.listTrigger.RemoveAt(iTriggerIndex - 1);
			if (eValue.listTrigger.Count == 0)
			{
				eValue.goTrigger = null;
				eValue.bActive = false;
				// The write-back is needed because eValue is a struct copy; without it the cleared
				// owner and the bActive flag would not reach the stored entry.
				_DicTriggerListInfo[goValue] = eValue;
			}
		}	
    }

	// [ Trigger 등록해지 (전체 삭제)	
	public void Delete_Trigger(Char goValue)
    {        
		sTriggerListInfo eValue;	
		if(_DicTriggerListInfo.TryGetValue(goValue, out eValue))
		{
			// The trigger list stays intact and the entry is only deactivated. TargetSearch then
			// skips all of its triggers while they remain registered, and FixedUpdate still walks
			// them.
			eValue.goTrigger = null;
			eValue.bActive = false;							
			_DicTriggerListInfo[goValue] = eValue;
		}  
    } 

	// [ Trigger 정보 찾기
	private int FindTriggerInfo(Char goValue)
	{
		// Returns the entry's position in the dictionary's current enumeration order, or -1.
		// Check_Condition_StatChange uses the result only as a found/not-found test. Entries whose
		// goTrigger was cleared by Delete_Trigger are never found.
		int iIndex = 0;

		foreach ( sTriggerListInfo each in _DicTriggerListInfo.Values)
        {
			if (each.goTrigger != null && each.goTrigger.GetInstanceID() == goValue.GetInstanceID()){
				return iIndex; 
			}
			iIndex++;
		}	
		return -1;
	}
    
    private void ClearRunTimeTrigger()
    {
        // Empties each List object in place. Because struct copies share these lists, the stored
        // entries see the change without a write-back.
        foreach (TriggerManager.sTriggerListInfo each in _DicTriggerListInfo.Values) {
			each.listTrigger.Clear();
		}
    }

	// [ 트리거 이벤트 대상 검색
	private Info_Trigger.eTriggerMainTarget TargetSearch(Info_Char.E_TRIBE tribeType, Def.E_ATTRIBUTE attrType,Info_Char.E_LOAD_TYPE eventerType, int iCondition1, int iCondition2, int iCondition3, out sTriggerListInfo info, out int triggercount)
	{
        // Looks for the first ready runtime trigger across all entries: one with no delay left,
        // uses remaining, and DataKind1 to DataKind3 exactly equal to the event's three
        // conditions. Only that one trigger is handled per SetEvent call, even if other owners
        // hold matching triggers. On a match, info is the owner's entry and triggercount is the
        // trigger's 0-based list index, which SetEvent_Sub uses to read the trigger back.
        foreach (sTriggerListInfo each in _DicTriggerListInfo.Values)
        {
            triggercount = 0;
            info = each;
            if (info.bActive == false) continue;
            if (info.goTrigger == null) continue;

            for (triggercount = 0; triggercount < info.listTrigger.Count; triggercount++)
            {
                Info_Trigger.RunTime_Trigger triggerinfo = info.listTrigger[triggercount];
                if (triggerinfo.fDelayTime > 0) continue;
                if (triggerinfo.iUseCount == 0) continue;
                if (triggerinfo.masterRef.DataKind1 != iCondition1) continue;
                if (triggerinfo.masterRef.DataKind2 != iCondition2) continue;
                if (triggerinfo.masterRef.DataKind3 != iCondition3) continue;
                // An attribute or tribe of NONE in the row acts as a wildcard; any other value
                // must equal the event character's own.
                if (triggerinfo.masterRef.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE
                        && triggerinfo.masterRef.DetailTargetCardType.AttrType != attrType)
                    continue;
                if (triggerinfo.masterRef.DetailTargetCardType.TribeType != Info_Char.E_TRIBE.NONE
                        && triggerinfo.masterRef.DetailTargetCardType.TribeType != tribeType)
                    continue;
                // 내 몬스터나 상대방 몬스터를 구분해야함.
                // SOMETHING_YOUR 나 SOMETHING_HIS 타겟이 아닐 때, 내몬스터 상대몬스터 구분 안해도 됨-!
                if (triggerinfo.masterRef.Target > 3 && triggerinfo.masterRef.Target < 8 || triggerinfo.masterRef.Target == 1)
                {
                    // For Target values 1 and 4 through 7, the event character's load type must
                    // also equal the owner's; other targets skip this test.
                    if (eventerType != each.goTrigger.GetChar().charLoadType) 
                        continue;
                }

                // The row's integer Target is converted to eTriggerMainTarget by value, so
                // SetEvent's branches follow the table number directly.
                return (Info_Trigger.eTriggerMainTarget)System.Enum.ToObject(
                                            typeof(Info_Trigger.eTriggerMainTarget),
                                            triggerinfo.masterRef.Target);
            }
        }

        // With no match, the result is a default entry whose goTrigger is null, which SetEvent
        // treats as nothing to do.
        info = new sTriggerListInfo();
        triggercount = 0;
		return Info_Trigger.eTriggerMainTarget.NONE;
    }
    
    // [ 트리거 이벤트 대상 검색 - By TriggerID
    private Info_Trigger.eTriggerMainTarget TargetSearchByTriggerID(Def.E_ATTRIBUTE attrType,Info_Char.E_LOAD_TYPE eventerType, out sTriggerListInfo info, out int triggercount, int triggerID = -1)
    {
        // Finds a ready trigger by TriggerID instead of by event kinds; with the default of -1
        // nothing matches and NONE is returned. triggercount restarts for each owner and counts
        // only the entries before the match that passed the delay and use-count tests.
        foreach ( sTriggerListInfo each in _DicTriggerListInfo.Values){
			triggercount = 0;
			info = each;
			if (info.bActive == false) continue;
        	if (info.goTrigger == null) continue;

			foreach (Info_Trigger.RunTime_Trigger triggerinfo in info.listTrigger)
			{
				if(triggerinfo.fDelayTime > 0) continue;
				if(triggerinfo.iUseCount == 0) continue;
				if(triggerID != -1 && triggerinfo.masterRef.TriggerID == triggerID)
				{
					Debug.Log("triggerinfo.masterRef.TriggerID: " + triggerinfo.masterRef.TriggerID);

					return (Info_Trigger.eTriggerMainTarget)System.Enum.ToObject(
															typeof(Info_Trigger.eTriggerMainTarget), 
															triggerinfo.masterRef.Target);
				}
				else
				{
					triggercount++;
				}
			}
				
        }

        info = new sTriggerListInfo();
        triggercount = 0;
        return Info_Trigger.eTriggerMainTarget.NONE;    
    }

	// [ 이벤트 정보로 트리거 체크
	public bool SetEvent( Char goEvent, Char goEvent2, int iCondition1, int iCondition2 = -1, int iCondition3 = -1, params object[] paramDatas)
	{
        // Returns whether a SetEvent_Sub call in the chosen branch reported a played skill. The
        // event character's load type, tribe and attribute are read once and used by TargetSearch
        // to filter rows.
        if (goEvent == null)  return false;
        bool isPlay = false;

        if (bUseTrigger == false) {
			return false;
		}
		
        Info_Char.E_LOAD_TYPE eventerType = goEvent.charLoadType;
        Info_Char.E_TRIBE tribeType = goEvent.GetTribe();
        Def.E_ATTRIBUTE attrType = goEvent.GetAttribute();
        sTriggerListInfo info;
        int triggercount;
        // mainTarget sets which characters are tried as candidates: the owner alone, a summoner on
        // one side, one roster, or both rosters. Any other value, including NONE, leaves isPlay
        // false.
        Info_Trigger.eTriggerMainTarget mainTarget = TargetSearch( tribeType, attrType, eventerType, iCondition1, iCondition2, iCondition3, out info, out triggercount);
        if (info.goTrigger == null){
			return false;
		}

		// Fires only when the character that raised the event is the owner; the owner also serves
		// as the candidate.
		if(mainTarget == Info_Trigger.eTriggerMainTarget.SELF ){ //1:자기자신이 이벤트를 발생한 경우		
			if(goEvent.GetInstanceID() == info.goTrigger.GetInstanceID()){
				isPlay = SetEvent_Sub(goEvent, goEvent2, info.goTrigger.GetChar(), info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
			}
		}
		else if( mainTarget == Info_Trigger.eTriggerMainTarget.MY_SUMMONER ){
			// The owner's tag sets the side: a player-tagged owner looks for a player-tagged
			// summoner, and any other owner looks for a monster-tagged one. The event character
			// must be that summoner, and it is also the candidate.
			string strValue = info.goTrigger.tag;
			string stValue2 = string.Empty;
			if ( Char.IsPlayerTag(strValue) == true) stValue2 = Char.PlayerTag;
			else stValue2 = Char.MonsterTag;

			if(goEvent.CompareTag(stValue2) == true)
			{
				if ( goEvent == null) return false;

				if(goEvent.IsCharObjTypeSummoner() == true)
				{
					isPlay = SetEvent_Sub(goEvent, goEvent2, goEvent, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
				}				
			}			
		}
		else if( mainTarget == Info_Trigger.eTriggerMainTarget.OTHER_SUMMONER ){
			string strValue = info.goTrigger.tag;
			string stValue2 = string.Empty;
			// Mirror of MY_SUMMONER: the summoner must carry the opposite side's tag.
			if (Char.IsPlayerTag(strValue) == true) stValue2 = Char.MonsterTag;
			else stValue2 = Char.PlayerTag;	

			if(goEvent.CompareTag(stValue2) == true)
			{
				if ( goEvent == null) return false;

				if(goEvent.IsCharObjTypeSummoner() == true)
				{
					isPlay = SetEvent_Sub(goEvent, goEvent2, goEvent, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
				}				
			}			
		}
        else if (mainTarget == Info_Trigger.eTriggerMainTarget.MY_TEAM
                    || mainTarget == Info_Trigger.eTriggerMainTarget.MY_TEAM_CARD)
        {
            // 플레이어라면? 플레이어 리스트 순회
            // 몬스터라면? 몬스터 리스트 순회
            string strValue = info.goTrigger.tag;
            // Candidates come from the owner's own side. On the player side, MY_TEAM_CARD skips
            // non-card characters, and no call is made when the owner raised the event. On the
            // monster side, every listed character is tried with neither filter.
            if (Char.IsPlayerTag(strValue) == true)
            {
                try
                {
                    // isPlay is overwritten on every call, so the branch reports the result of the
                    // last candidate tried.
                    foreach (KeyValuePair<int, Char> eEvent in lstPlayerObject)
                    {
                        if (eEvent.Value != null)
                        {
                            if (mainTarget == Info_Trigger.eTriggerMainTarget.MY_TEAM_CARD
                                    && eEvent.Value.IsCharObjTypeCard() == false)
                            {
                                continue;
                            }
                            if (goEvent.GetInstanceID() != info.goTrigger.GetInstanceID())
                            {
                                isPlay = SetEvent_Sub(goEvent, goEvent2, eEvent.Value, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from a SetEvent_Sub call, or the InvalidOperationException a
                    // Dictionary enumerator throws when the roster changes mid-loop, is logged and
                    // ends this loop. The isPlay value already set is kept.
                    Debug.LogError(ex);
                }
            }
            else
            {
                try
                {
                    foreach (KeyValuePair<int, Char> eEvent in lstMonsterObject)
                    {
                        if (eEvent.Value != null)
                        {
                            isPlay = SetEvent_Sub(goEvent, goEvent2, eEvent.Value, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Same handling as the player-side loop above.
                    Debug.LogError(ex);
                }
            }
        }
        else if (mainTarget == Info_Trigger.eTriggerMainTarget.ENEMY_TEAM
                    || mainTarget == Info_Trigger.eTriggerMainTarget.ENEMY_TEAM_CARD)
        {
            // 플레이어라면? 몬스터 리스트 순회
            // 몬스터라면? 플레이어 리스트 순회
            string strValue = info.goTrigger.tag;
            // Candidates come from the opposing side. A player-tagged owner walks the monster
            // roster, with ENEMY_TEAM_CARD skipping non-cards; any other owner walks the player
            // roster with no card filter.
            if (Char.IsPlayerTag(strValue) == true)
            {
                try
                {
                    foreach (KeyValuePair<int, Char> eEvent in lstMonsterObject)
                    {
                        if (eEvent.Value != null)
                        {
                            if (mainTarget == Info_Trigger.eTriggerMainTarget.ENEMY_TEAM_CARD
                                    && eEvent.Value.IsCharObjTypeCard() == false)
                            {
                                continue;
                            }

                            isPlay = SetEvent_Sub(goEvent, goEvent2, eEvent.Value, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                }
            }
            else
            {
                try
                {
                    foreach (KeyValuePair<int, Char> eEvent in lstPlayerObject)
                    {
                        if (eEvent.Value != null)
                        {
                            isPlay = SetEvent_Sub(goEvent, goEvent2, eEvent.Value, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                }
            }
        }
        else if (mainTarget == Info_Trigger.eTriggerMainTarget.TARGET_ALL
                    || mainTarget == Info_Trigger.eTriggerMainTarget.TARGET_ALL_CARD)
        {
            // 그냥 다 돌림
            try
            {
                // Unlike the team branches, only the first qualifying candidate is tried, and the
                // method returns with its result. The player roster comes first, but only when the
                // owner did not raise the event. If no player candidate was tried, the first
                // non-null qualifying monster is tried instead.
                foreach (KeyValuePair<int, Char> eEvent in lstPlayerObject)
                {
                    if (eEvent.Value != null)
                    {
                        if (mainTarget == Info_Trigger.eTriggerMainTarget.TARGET_ALL_CARD
                                && eEvent.Value.IsCharObjTypeCard() == false)
                        {
                            continue;
                        }
                        if (goEvent.GetInstanceID() != info.goTrigger.GetInstanceID())
                        {
                            isPlay = SetEvent_Sub(goEvent, goEvent2, eEvent.Value, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
                            return isPlay;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }

            try
            {
                foreach (KeyValuePair<int, Char> eEvent in lstMonsterObject)
                {
                    if (eEvent.Value != null)
                    {
                        if (mainTarget == Info_Trigger.eTriggerMainTarget.TARGET_ALL_CARD
                                && eEvent.Value.IsCharObjTypeCard() == false)
                        {
                            continue;
                        }

                        isPlay = SetEvent_Sub(goEvent, goEvent2, eEvent.Value, info, triggercount, iCondition1, iCondition2, iCondition3, paramDatas);
                        return isPlay;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }


		// Reached after the SELF, summoner and team branches, or when no candidate was tried.
		return isPlay;	
    }

   // [ 이벤트 정보로 트리거 체크2	
   private bool SetEvent_Sub( Char goEvent, Char goEvent2, Char goValue1, sTriggerListInfo triggerlistInfo,int iTriggerIndex, int iCondition1, int iCondition2, int iCondition3, params object[] paramDatas)
   {
	    // triggerlistInfo and iTriggerIndex come from TargetSearch, so the index fits that list at
	    // search time. The delay applied after firing is read fresh from the table row, or stays 0
	    // if the table no longer has the ID.
	    Info_Trigger.RunTime_Trigger triginfo = triggerlistInfo.listTrigger[iTriggerIndex];	
		float fDelayTime = 0f;
	    bool isPlay = false;

		if (Info_Manager.instance.Trigger.ContainsTriggerKey(triginfo.masterRef.TriggerID)){
			fDelayTime = Info_Manager.instance.Trigger.GetTriggerInfo(triginfo.masterRef.TriggerID).fDelayTime;
		}

		// Check_Trigger gets the owner as goValue1 and this call's candidate as goValue2. The
		// candidate feeds only the condition checks; PlaySkill below always acts on the owner.
		bool isApproved = Check_Trigger( goEvent , goEvent2, triggerlistInfo.goTrigger.GetChar(), goValue1, triginfo, iCondition1, iCondition2, iCondition3);
		if (isApproved == true) {
			// 조건체크 추가	: 캐릭터 초기상태
			if (Check_Trigger_AddRules( goEvent , goEvent2, triggerlistInfo.goTrigger.GetChar(), goValue1, triginfo.masterRef, iCondition1, iCondition2, iCondition3)){
				int iUseCount = triginfo.iUseCount;
				float fTime = triginfo.fDelayTime;
				// Fires only when the delay has run out (0 or below) and uses remain. Firing sets the delay
				// again and uses up one charge, except for negative, unlimited counts. For
				// example, a count of 2 fires twice and is then skipped.
				if (fTime <= 0 &&  iUseCount != 0){
					triginfo.fDelayTime = fDelayTime;
					if (iUseCount > 0) --iUseCount;
					triginfo.iUseCount = iUseCount;

					// PlaySkill's return value becomes this call's result. The charge and delay
					// are already spent by this point, even if PlaySkill then plays nothing.
					isPlay = PlaySkill( goEvent, triggerlistInfo.goTrigger.GetChar(), triginfo.masterRef.TriggerID, iCondition1, iCondition2, paramDatas);
				}
			}
		}

		return isPlay;
   }

	// [ 트리거 체크( 공통 체크 )
	private bool Check_Trigger(Char goEvent, Char goEvent2 , Char goValue1, Char goValue2 , Info_Trigger.RunTime_Trigger sTrigerInfo, int iCondition1, int iCondition2, int iCondition3)
	{
		// Every kind first passes the tribe and attribute filter against the candidate (goValue2).
		// The kind in iCondition1 then picks one condition method, and a kind with no case returns
		// false.
		if (goEvent == null){
			return false;
		}
		
		bool bCheckLogic = false;
		if (Check_Trigger_Target( goValue2 , sTrigerInfo.masterRef) == false){
			return false;
		}

		switch (iCondition1)
		{		
			case Info_Trigger.Define_KindData.KIND_CHAR :  // 캐릭터 생성 or 삭제
				bCheckLogic = Check_Condition_CharCreateDelete( goEvent , goValue1, goValue2 , sTrigerInfo, iCondition2);
				break;
			case Info_Trigger.Define_KindData.KIND_STAT : // 캐릭터 스탯변화
				bCheckLogic = Check_Condition_StatChange( goEvent , goValue1, goValue2, sTrigerInfo.masterRef, iCondition3);
				break;
			case Info_Trigger.Define_KindData.KIND_CHAR_COUNT :  // 캐릭터 수
				bCheckLogic = Check_Condition_CharCount( goEvent , goValue1, goValue2 , sTrigerInfo.masterRef, iCondition2);
				break;
			case Info_Trigger.Define_KindData.KIND_PERCENT : // 퍼센트
				bCheckLogic = Check_Condition_Percent( goEvent , goValue1, goValue2, sTrigerInfo.masterRef, iCondition2);
				break;
			case Info_Trigger.Define_KindData.KIND_ATTACK_DAMAGE : // 공격 대미지
				bCheckLogic = Check_Condition_AttackDamage( goEvent , goEvent2 , goValue1, sTrigerInfo.masterRef, iCondition2);
				break;
			case Info_Trigger.Define_KindData.KIND_START_ATTACK : // 공격 시작
				bCheckLogic = Check_Condition_AttackStart( goEvent , goValue1, sTrigerInfo.masterRef, iCondition2);
				break;
			case Info_Trigger.Define_KindData.KIND_START_USECARD : // 카드사용
				bCheckLogic = Check_Condition_UseCardStart( goEvent , goValue1, sTrigerInfo.masterRef);
				break;
			case Info_Trigger.Define_KindData.KIND_USE_SKILL : // 스킬 사용
				bCheckLogic = Check_Condition_Use_Skill( goEvent , goValue1, sTrigerInfo.masterRef);
				break;
			case Info_Trigger.Define_KindData.KIND_USE_LIFEDRAIN_SKILL : // 라이프 드래인 스킬 사용
				bCheckLogic = Check_Condition_Use_LifeDrain_Skill( goEvent , goValue1, sTrigerInfo.masterRef);
				break;				
			case Info_Trigger.Define_KindData.KIND_USE_REVIAL_SKILL : // 부활 스킬 사용
				// The revival kind is checked by Check_Condition_Use_LifeDrain_Skill, whose four
				// tag rules are the same as Check_Condition_Use_Revival_Skill's.
				bCheckLogic = Check_Condition_Use_LifeDrain_Skill( goEvent , goValue1, sTrigerInfo.masterRef);
				break;	
			case Info_Trigger.Define_KindData.KIND_GRAVE : // 무덤 생성 & 삭제 
				bCheckLogic = Check_Condition_TombStone_Event( goEvent , goValue1, goValue2 , sTrigerInfo.masterRef, iCondition2);
				break;
			case Info_Trigger.Define_KindData.KIND_CARD_SUMMON_CHAR : // 사용 주문력 감소
				// Passed by ref so that, on a pass, the method can store the summoner's current
				// cost in sTrigerInfo as the new baseline.
				bCheckLogic = Check_Condition_UseCost_Event( goEvent , goValue1, goValue2 , ref sTrigerInfo, iCondition2);
				break;
			case Info_Trigger.Define_KindData.KIND_USE_BATTLECRY_END : // 배틀 크라이끝
                bCheckLogic = Check_Condition_Use_BattleCry_End(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
            case Info_Trigger.Define_KindData.KIND_USE_SPELLCARD:// 마법카드 사용
                bCheckLogic = Check_Condition_UseSpellCard(goEvent, goValue1, sTrigerInfo.masterRef);
                break;
		}
		
		return bCheckLogic;
	}	

	// [ 트리거 체크추가( 누군가에게 해당 버프나 버프정보가 있는지)
	private bool Check_Trigger_AddRules(Char goEvent, Char goEvent2 , Char goValue1,Char goValue2,  Info_Trigger.Master_Trigger sTrigerInfo, int iCondition1, int iCondition2, int iCondition3)
	{	
		// A second gate that runs after Check_Trigger; grave events skip it and pass.
		if(goEvent == null){
			return false;
		}

        if(iCondition1 == Info_Trigger.Define_KindData.KIND_GRAVE) return true;

        bool bRtn = false;

		// 대상( 자기 or 상대 )
		Char goValue = goEvent;		
		if(goValue == null){
			return false;
		}
		
		// iDataKind2_1 picks the rule: 0 passes; 1 passes only if the candidate (goValue2)
		// currently has a buff with the ID in iDataKind2_2; 2 and any other value fail.
		switch(sTrigerInfo.iDataKind2_1)
		{
			case 0: // 상관없음
				bRtn = true;
				break;
			case 1: //캐릭터가 가진 버프확인				
				Char pValue = goValue2;
				if (pValue != null){
					RealTimeBuff pBuff = pValue.GetCurrentApplyBuffInfo(sTrigerInfo.iDataKind2_2);
					if ( pBuff != null) bRtn = true;	
				}
				break;
			case 2: //카드여부
				break;
		}	
		
		return bRtn;
	}	

	// [ 트리거 대상 체크( 종족, 속성 )
	private bool Check_Trigger_Target( Char goTarget,   Info_Trigger.Master_Trigger sTrigerInfo)
	{	
		// Tribe and attribute are read from the table row for the character's PID, not from the
		// live object. For example, a row with tribe NONE and a set attribute accepts every tribe
		// but only that attribute.
		Info_Char.Master_Char  pData = Info_Manager.instance.Char.GetCharData(goTarget.Info.PID);
		
		// 종족 체크
		if (sTrigerInfo.DetailTargetCardType.TribeType != Info_Char.E_TRIBE.NONE){
			if (sTrigerInfo.DetailTargetCardType.TribeType != pData.CardType.TribeType){
				return false;
			}
		} 
		
		if (sTrigerInfo.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE)
		{
			if (sTrigerInfo.DetailTargetCardType.AttrType != pData.CardType.AttrType){
				return false;
			}
		}
	
		return true;
	}	


	// 캐릭터 생성 or 삭제 ( KIND ==>3 )
	private bool Check_Condition_CharCreateDelete(Char goEvent, Char goValue1 ,Char goValue2,  Info_Trigger.RunTime_Trigger sTrigerInfo, int iCondition)
	{				
		// goValue1 is the owner and goValue2 the candidate.
		if(goValue1 == null || goValue2 == null){
			return false;
		}

        // [ TargetData Check		
		if(Check_Trigger_Target(goEvent, sTrigerInfo.masterRef) == false)
		{
			// Besides the candidate filter already run by Check_Trigger, the event character must
			// pass the same tribe and attribute filter.
			return false;
		}
		
		// Creation goes through two if-chains. The first can return early for SELF, YOUR_TEAM and
		// YOUR_ENEMY_TEAM; whatever it does not return falls into the second chain, whose final
		// else returns true.
		if(sTrigerInfo.masterRef.DataKind2 == Info_Trigger.Define_OpData.CREATE && sTrigerInfo.masterRef.DataKind2 == iCondition) //생성인 경우
		{
			if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.SELF)	// 자신
			{				
				// Create-SELF compares the event character with the owner and needs DataKind3 -1,
				// the third condition Create_CharObject passes.
				if(goEvent.GetInstanceID() == goValue1.GetInstanceID() && sTrigerInfo.masterRef.DataKind3 == -1){
					Debug.Log("Check_Condition_CharCreateDelete : (Create Self)");
					return true;
				}
			}
			else if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.YOUR_TEAM)  //우리팀 누군가 소환하면
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == false) return false;			
				
				Char pEvent = goEvent.GetComponent<Char>();
				Char pValue1 = goValue1.GetComponent<Char>();
							
				if(sTrigerInfo.masterRef.DataKind3 == -1){//아무거나
					return true;
				}else if(sTrigerInfo.masterRef.DataKind3 == 2){//공격
					float fTest1 = pEvent.GetAttack();
					float fTest2 = pValue1.GetAttack();
					
					bool isCheck = Check_ValueCompare(fTest1,fTest2, sTrigerInfo.masterRef.OPKind);
					if(isCheck == true) Debug.Log("Check_Condition_CharCreateDelete() : OtherTeam Attack");
					return isCheck;
				}else if(sTrigerInfo.masterRef.DataKind3 == 4){//공격/방어											
					float fTest = pEvent.GetAttack();
					float fTest1 = pValue1.GetAttack();
					bool isCheck = Check_ValueCompare(fTest,fTest1, sTrigerInfo.masterRef.OPKind);
					if(isCheck == true ) return isCheck;
					fTest = pEvent.GetDefense();
					fTest1 = pValue1.GetDefense();
					isCheck = Check_ValueCompare(fTest,fTest1, sTrigerInfo.masterRef.OPKind);
				}
				//------------------------------------------------
			}
			else if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM) //상대방 누군가 소환하면
			{
			 	string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == true) return false;   // 우리팀이면 당연히 통과안해줌.
			 	if(sTrigerInfo.masterRef.DataKind3 == -1){	 		
			 		return true;
			 	}
			}

			// Repeats the first chain's comparisons using Info.nStatus slots 4 and 6 instead of
			// the live getters. For DataKind3 4, a failed attack test ends at the final return
			// false.
			if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.YOUR_TEAM || sTrigerInfo.masterRef.Target == 5)
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == false) return false;

				Char pEvent = goEvent;
				Char pValue1 = goValue1;

				if(sTrigerInfo.masterRef.DataKind3 == -1){//아무거나
					return true;
				}else if(sTrigerInfo.masterRef.DataKind3 == 2){//공격
					float fTest1 = pEvent.Info.nStatus[4];
					float fTest2 = pValue1.Info.nStatus[4];

					bool isCheck = Check_ValueCompare(fTest1,fTest2, sTrigerInfo.masterRef.OPKind);
					if(isCheck == true) Debug.Log("Check_Condition_CharCreateDelete() : OtherTeam Attack");
					return isCheck;
				}else if(sTrigerInfo.masterRef.DataKind3 == 4){//공격/방어
					float fTest = pEvent.Info.nStatus[4];
					float fTest1 = pValue1.Info.nStatus[4];
					bool isCheck = Check_ValueCompare(fTest,fTest1, sTrigerInfo.masterRef.OPKind);
					if(isCheck == true ) return isCheck;
					fTest = pEvent.Info.nStatus[6];
					fTest1 = pValue1.Info.nStatus[6];
					isCheck = Check_ValueCompare(fTest,fTest1, sTrigerInfo.masterRef.OPKind);
				}
			}
			else if(sTrigerInfo.masterRef.Target == 8){
				return true;
			}
			else if(sTrigerInfo.masterRef.Target == 9){
				if(goEvent.IsCharObjTypeCard() == false) return false;
				return true;
			}
			else{
				return true;
			}
		}
		else if(sTrigerInfo.masterRef.DataKind2 == Info_Trigger.Define_OpData.DELETE && sTrigerInfo.masterRef.DataKind2 == iCondition) //삭제인 경우
		{
			// Delete-SELF compares the event character with the candidate, not with the owner as
			// the create branch does.
			if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.SELF)
			{				
				if(goEvent.GetInstanceID() == goValue2.GetInstanceID()) 
				{
					Debug.Log("Check_Condition_CharCreateDelete : (Delete Self)");
					return true;
				}
			}
			else if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.YOUR_TEAM)
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == false) return false;

				if(sTrigerInfo.masterRef.DataKind3 == -1){
					return true;
				}
			}
			else if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM)
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == true) return false;   // 우리팀이면 당연히 통과안해줌.
			 	if(sTrigerInfo.masterRef.DataKind3 == -1){
			 		return true;
			 	}		
			}
			else if(sTrigerInfo.masterRef.Target == 8){//아무거나
				return true;
			}
			else if(sTrigerInfo.masterRef.Target == 9)
			{
				return true;
			}				
		}
		return false;
	}

	// 스탯 변화( KIND ==>4 )
	private bool Check_Condition_StatChange(Char goEvent, Char goValue1,Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition)
	{
		// The owner must still have an entry whose owner is set, or FindTriggerInfo returns -1 and
		// the check fails. The HP rule reads the candidate (goValue2), and DataKind2 values other
		// than 0 fail.
		int iValue = FindTriggerInfo((goValue1 != null ? goValue1 : null));
		if(iValue != -1) 
		{
			Char pValue = goValue2;
			Info_Trigger.Master_Trigger dData = sTrigerInfo;

			if(dData.DataKind1 == Info_Trigger.Define_KindData.KIND_STAT) //캐릭터 스탯 변화
			{
				switch(dData.DataKind2)
				{
					case 0://HP
						if(dData.DataKind3 == 0) //HP체크()
						{
							float fHp = pValue.GetHP();
							// HP becomes a percentage of MaxHP before the comparison. For example,
							// 30 HP of 120 gives 25, which passes with Value 30 and OPKind 2 (<).
							float fValue1 = (fHp / pValue.MaxHP)*100; // 연상자 비교 넘어옴  Master_TriggerTableData..iOPKind 값을 보고 판단함.
							bool bRtn = Check_ValueCompare(fValue1, dData.Value ,dData.OPKind);
							return bRtn;
						}
						else if(dData.DataKind3 == 1) //최대 HP변경
						{
							// TargetSearch already required DataKind3 to equal the event's third
							// condition, which iCondition carries, so a row with DataKind3 1 sees
							// 1 here and passes.
							if(iCondition == 1)
							{
								return true;
							}
							else
							{ 
								return false;
							}
						}				
						else
						{
							// By the same rule, iCondition here equals the row's DataKind3, so
							// only a row with DataKind3 2 passes.
							if(iCondition == 2)
							{
								return true;
							}
							else
							{ 
								return false;
							}
						}
					case 1://FLAG
						break;
					case 2://STATE Equal			
						break;
					case 3:
						break;
				}				
			}
		}		
		return false;
	}	

	// 캐릭터 몬스터 수
	private bool Check_Condition_CharCount(Char goEvent, Char goValue1, Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition2)
	{
		// goValue1 is the owner, and its tag picks the roster. YOUR_TEAM needs the event raised on
		// the owner's side and counts that side. YOUR_ENEMY_TEAM needs the event on the other side
		// and counts the opposing roster. Other targets fail.
		if(goValue1 != null)
		{
			if(sTrigerInfo.DataKind1 == Info_Trigger.Define_KindData.KIND_CHAR_COUNT)//카운팅에 대한 조건이라면
			{
				string strValue =  goValue1.tag;
				float fObjectCount = 0f;
				if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM)
				{
					if(strValue != goEvent.tag) return false;
					if(Char.IsPlayerTag(strValue))
					{
						fObjectCount = Caculation_ObjectCount(sTrigerInfo, lstPlayerObject, iCondition2);
					}
					else
					{
						fObjectCount = Caculation_ObjectCount(sTrigerInfo, lstMonsterObject, iCondition2);
					}

					bool isCheck = Check_ValueCompare(fObjectCount,sTrigerInfo.Value, sTrigerInfo.OPKind);
					// A Value of -1 passes whatever the count. Otherwise, with Value 3 and OPKind
					// 1 (>), four matching characters pass and three do not.
					if(sTrigerInfo.Value == -1) isCheck = true;

					if(isCheck == true) Debug.Log("Check_Condition_CharCount() MyTeam");
					return isCheck;					
				}
				else if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM)
				{
					if(strValue == goEvent.tag) return false;
					if(Char.IsPlayerTag(strValue)){
						fObjectCount = Caculation_ObjectCount(sTrigerInfo, lstMonsterObject, iCondition2);
					}
					else{
						fObjectCount = Caculation_ObjectCount(sTrigerInfo, lstPlayerObject, iCondition2);						
					}
					
					bool isCheck = Check_ValueCompare(fObjectCount, sTrigerInfo.Value , sTrigerInfo.OPKind);
					if(sTrigerInfo.Value == -1) isCheck = true;
					
					if(isCheck == true) Debug.Log("Check_Condition_CharCount() OtherTeam");
					return isCheck;
				}
			}
		}
		return false;		
	}

	// 퍼센트 ( 공격력 획득시 AP 증가, 방어격 획득시 DP증가 )
	private bool Check_Condition_Percent(Char goEvent, Char goValue1, Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition)
	{
		// Only a candidate that raised the event itself can pass. Random.Range with int bounds
		// excludes the upper one, so the roll runs from 0 to 100. With Value 30 and OPKind 2 (<),
		// rolls 0 to 29 pass: 30 of 101 outcomes.
		if(goValue2 == null) return false;
		if(goEvent.GetInstanceID() != goValue2.GetInstanceID()) return false;		

		int iPercent = UnityEngine.Random.Range(0, 101);
		// Sub-kind 0 needs a row with DataKind2 0, and any other sub-kind needs DataKind2 1.
		// TargetSearch already matched DataKind2 to the sub-kind, so a sub-kind above 1 never
		// passes here.
		if(iCondition == 0)
		{
			if(sTrigerInfo.DataKind1 == Info_Trigger.Define_KindData.KIND_PERCENT && sTrigerInfo.DataKind2 == 0) //공격퍼센트!!
			{
				bool isCheck = Check_ValueCompare(iPercent,sTrigerInfo.Value, sTrigerInfo.OPKind);
				if(isCheck == true) Debug.Log("Check_Condition_Percent() : Attack");
				return isCheck;
			}
		}
		else
		{
			if(sTrigerInfo.DataKind1 == Info_Trigger.Define_KindData.KIND_PERCENT && sTrigerInfo.DataKind2 == 1)
			{			
				bool isCheck = Check_ValueCompare(iPercent, sTrigerInfo.Value, sTrigerInfo.OPKind);				
				if(isCheck == true) Debug.Log("Check_Condition_Percent() : Defense");
				return isCheck;
			}
		}
		return false;
	}

	// 공격력 ( KIND ==>7)
	private bool Check_Condition_AttackDamage(Char goEvent1, Char goEvent2 , Char goTrigger,Info_Trigger.Master_Trigger sTrigerInfo, int iCondition)
	{
		// Both event characters are required, even for defense. An attack row (DataKind2 0,
		// sub-kind 0) needs the second event character to be the owner (goTrigger). A defense row
		// (1, 1) checks nothing else.
		if(goEvent1 == null || goEvent2 == null) return false;
		if(goTrigger == null) return false;   // 이미 존재하는 캐릭터어야됨.	이벤트 생성됬을 때 인정해줌.
		bool bRtn = false;

		if(sTrigerInfo.DataKind2 == 0 && iCondition == 0) // 공격
		{
			if(goEvent2.GetInstanceID() == goTrigger.GetInstanceID()){
				bRtn = true;
			}	
		}
		else if(sTrigerInfo.DataKind2 == 1 && iCondition == 1) // 방어
		{	
			bRtn = true; //데미지 방어일 경우는 무조건 TRUE
		}
		return bRtn;
	}
	
	// 공격시작 ( KIND ==>8)
	private bool Check_Condition_AttackStart(Char goEvent , Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition)
	{
		if(goEvent == null) return false;
		if(goTrigger == null) return false;   

		// Only YOUR_TEAM and YOUR_ENEMY_TEAM restrict candidates, by comparing the event
		// character's tag with the owner's; every other target passes.
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM && goEvent.CompareTag(goTrigger.tag)) {
			return false;
		}
		
		return true;
	}
	
	// 카드사용 ( KIND ==>9 )
	private bool Check_Condition_UseCardStart(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo)
	{
		if(goEvent == null) return false;
		if(goTrigger == null) return false;   

		// onlyMe compares tags, not identity, so any character on the owner's side passes; other
		// targets pass.
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.onlyMe && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}

		return true;
	}

	// 스킬사용 ( KIND ==>10 )
	private bool Check_Condition_Use_Skill(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo)
	{
		if(goEvent == null) return false;
		if(goTrigger == null) return false;   

		// Four tag rules against the owner: onlyMe and YOUR_TEAM need the same tag, while otherALL
		// and YOUR_ENEMY_TEAM need a different one. Any other target passes.
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.onlyMe && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.otherALL && goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM && goEvent.CompareTag(goTrigger.tag)) {
			return false;
		}
		
		return true;
	}	

	// 라이프 드래인스킬 사용( KIND ==>11 )
	private bool Check_Condition_Use_LifeDrain_Skill(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo)
	{
		if(goEvent == null) return false;
		if(goTrigger == null) return false;   

		// Same four tag rules as Check_Condition_Use_Skill.
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.onlyMe && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.otherALL && goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM && goEvent.CompareTag(goTrigger.tag)) {
			return false;
		}
		
		return true;
	}	

	// 부활스킬 사용 ( KIND ==>12 )
	private bool Check_Condition_Use_Revival_Skill(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo)
	{
		if(goEvent == null) return false;
		if(goTrigger == null) return false;   

		// Same four tag rules again, each comparing the event character's tag with the owner's.
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.onlyMe && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.otherALL && goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM && goEvent.CompareTag(goTrigger.tag)) {
			return false;
		}		
		return true;
	}	
		
	// 무덤 생성 & 삭제 ( KIND ==>13 )
	private bool Check_Condition_TombStone_Event(Char goEvent, Char goValue1,   Char goValue2, Info_Trigger.Master_Trigger sTrigerInfo, int iCondition)
	{		
		// goValue1 is the owner and goValue2 the candidate.
		if(goValue1 == null || goValue2 == null){
			return false;
		}

		// Create_GraveObject raises kind 13 with sub-kind 0 and then 2, and Delete_GraveObject
		// with 1 and then 2, so sub-kind 2 rows see both. Sub-kind 0 compares the event character
		// with the owner; 1 and 2 compare it with the candidate. The team rules need DataKind3 -1,
		// and Target 8 passes only for sub-kinds 1 and 2.
		if(iCondition == 0)
		{
			if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.SELF)
			{				
				if(goEvent.GetInstanceID() == goValue1.GetInstanceID() && sTrigerInfo.DataKind3 == -1){
					return true;
				}
			}
			else if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM)  //우리팀
			{	
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == false) return false;			
				if(sTrigerInfo.DataKind3 == -1){//아무거나
					return true;
				}
			}			
			else if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM) //상대방
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == true) return false;   // 우리팀이면 당연히 통과안해줌.
				if(sTrigerInfo.DataKind3 == -1){//아무거나					
					return true;
				}
			}
			return false;
		}

		if(iCondition == 1)
		{		
			// Target 0 compares the event character with the candidate.
			if(sTrigerInfo.Target == 0)
			{				
				if(goEvent.GetInstanceID() == goValue2.GetInstanceID() && sTrigerInfo.DataKind3 == -1){
					return true;
				}
			}
			else if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM)
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == false) return false;
				if(sTrigerInfo.DataKind3 == -1){
					return true;
				}
			}			
			else if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM)
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == true) return false;   // 우리팀이면 당연히 통과안해줌.
			 	if(sTrigerInfo.DataKind3 == -1){
			 		return true;
			 	}
			}
			else if(sTrigerInfo.Target == 8){//아무거나
				return true;
			}
		}	
		else if(iCondition == 2)
		{
			if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.SELF)
			{				
				if(goEvent.GetInstanceID() == goValue2.GetInstanceID() && sTrigerInfo.DataKind3 == -1){
					return true;
				}
			}
			else if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM)
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == false) return false;
				if(sTrigerInfo.DataKind3 == -1){
					return true;
				}
			}			
			else if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM)
			{
				string strValue = goValue1.tag;
				if(goEvent.CompareTag(strValue) == true) return false;   // 우리팀이면 당연히 통과안해줌.
			 	if(sTrigerInfo.DataKind3 == -1){
			 		return true;
			 	}
			}
			else if(sTrigerInfo.Target == 8){//아무거나
				return true;
			}
		}	
		return false;
	}

	// 카드 사용 시 사용경험치 감소 ( KIND==> 14 )
	private bool Check_Condition_UseCost_Event(Char goEvent, Char goValue1, Char goValue2, ref Info_Trigger.RunTime_Trigger sTrigerInfo, int iCondition)
	{
		// Measures how far the summoner's use-summon cost has risen above the stored baseline
		// iUseSummonCost. goValue1 is the owner, and its tag picks the summoner.
		if(goValue1 == null || goValue2 == null)
		{
			return false;
		}
		
		string strValue = goValue1.tag;
		if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.onlyMe)
		{
			if(goEvent.CompareTag(strValue) == false){
				return false;
			}		
				
			// onlyMe needs the event raised on the owner's side and reads that side's summoner. A
			// missing monster summoner leaves the difference at 0.
			float iCost = 0f;
			if(Char.IsPlayerTag(strValue))
			{
				iCost = CharManager.instance.Get_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
			}
			else
			{
				if ( CharManager.instance.Get_Monster_Summoner_Char() != null)
				iCost = CharManager.instance.Get_Monster_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
			}


			// Example: baseline 10, current cost 16, Value 5, OPKind 1 (>) gives 6 > 5, which
			// passes and moves the baseline to 16. The next pass then needs the cost to exceed 21.
			bool isCheck = Check_ValueCompare(iCost, sTrigerInfo.masterRef.Value , sTrigerInfo.masterRef.OPKind);
			if(isCheck == true){
				// On a pass, the baseline becomes the same summoner's current cost, so the next
				// check counts from here.
				if(Char.IsPlayerTag(strValue))
					sTrigerInfo.iUseSummonCost = CharManager.instance.Get_Summoner_Char().Get_UseSummonCost();
				else if ( CharManager.instance.Get_Monster_Summoner_Char() != null)
					sTrigerInfo.iUseSummonCost = CharManager.instance.Get_Monster_Summoner_Char().Get_UseSummonCost();
				return true;
			}
		}
		else if(sTrigerInfo.masterRef.Target == Info_Trigger.Define_TargetData.otherALL)
		{
			// otherALL needs the event on the other side and reads the opposing summoner, with the
			// same zero fallback.
			if(goEvent.CompareTag(strValue) == true){
				return false;
			}

			float iCost = 0f;
			if(Char.IsPlayerTag(strValue))
			{
				if ( CharManager.instance.Get_Monster_Summoner_Char() != null)
					iCost = CharManager.instance.Get_Monster_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
			}
			else
			{
				iCost = CharManager.instance.Get_Summoner_Char().Get_UseSummonCost() - sTrigerInfo.iUseSummonCost;
			}

			bool isCheck = Check_ValueCompare(iCost, sTrigerInfo.masterRef.Value , sTrigerInfo.masterRef.OPKind);
			if(isCheck == true){
				if(Char.IsPlayerTag(strValue))
				{
					if ( CharManager.instance.Get_Monster_Summoner_Char() != null)
						sTrigerInfo.iUseSummonCost = CharManager.instance.Get_Monster_Summoner_Char().Get_UseSummonCost();
				}
				else
					sTrigerInfo.iUseSummonCost = CharManager.instance.Get_Summoner_Char().Get_UseSummonCost();
				return true;
			}
		}
		
		return false;
	}


	// 배틀크라이 끝날 때 체크
	private bool Check_Condition_Use_BattleCry_End(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo)
	{
		// Same four tag rules as the skill checks, applied to the battle-cry-end kind.
		if(goEvent == null) return false;
		if(goTrigger == null) return false;   

		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.onlyMe && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.otherALL && goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_TEAM && !goEvent.CompareTag(goTrigger.tag)){
			return false;
		}
		if(sTrigerInfo.Target == Info_Trigger.Define_TargetData.YOUR_ENEMY_TEAM && goEvent.CompareTag(goTrigger.tag)) {
			return false;
		}
		
		return true;
	}

    // [ 기획 요청 - 마법카드 사용시]
    private bool Check_Condition_UseSpellCard(Char goEvent, Char goTrigger, Info_Trigger.Master_Trigger sTrigerInfo)
    {
        // Only onlyMe restricts, requiring the owner's tag; every other target passes.
        if (goEvent == null) return false;
        if (goTrigger == null) return false;
        if (sTrigerInfo.Target == Info_Trigger.Define_TargetData.onlyMe && !goEvent.CompareTag(goTrigger.tag)){
            return false;
        }
        
        return true;
    }		



	// [ 연산자에 따른 단순 비교
	public bool Check_ValueCompare(float value1, float value2, float opKind)
	{
		// opKind is truncated to int, so 1.9 acts as 1. Code 0 is exact float equality, 1 is
		// greater-than and 2 is less-than; any other code fails. Example: (25, 30, 2) is true and
		// (30, 30, 1) is false.
		switch ((int)opKind) {
		case 0:// =
			if (value1 == value2){
				return true;
			}
			break;
		case 1:// >
			if (value1 > value2){
				return true;
			}
			break;
		case 2:// <
			if (value1 < value2){
				return true;
			}
			break;
		}
		return false;
	}

	//카운트연산
	private float Caculation_ObjectCount(Info_Trigger.Master_Trigger sTrigerInfo,  Dictionary<int,Char> lstObject,  int iCondition2){
		// Counts characters in one roster that pass, in order: the tribe filter if set, the
		// shared-tribe rule, the state filter for sub-kind 0 or 1, and the attribute filter if
		// set. Null entries are skipped.
		Debug.Log("Caculation_ObjectCount");
		float fTotal = 0;
		List<Info_Char.E_TRIBE> lstCaculationTribeCheck = new List<Info_Char.E_TRIBE>();	// 공유카운팅 할때 같은 종족카운팅을 한번만 허용하기위해 리스트 등록시킴.
		
		foreach (KeyValuePair<int,Char> pair in lstObject) {
			if(pair.Value == null) continue;
			Char pValue = pair.Value;
						
			int pID = pValue.Info.PID;			
			Info_Char.Master_Char pData = Info_Manager.instance.Char.GetCharData(pID);
			Info_Char.E_TRIBE Value1 = pData.CardType.TribeType;
			Def.E_ATTRIBUTE Value2 = pData.CardType.AttrType;
			
			if(sTrigerInfo.DetailTargetCardType.TribeType != Info_Char.E_TRIBE.NONE)
			{
				if(sTrigerInfo.DetailTargetCardType.TribeType == Value1)
				{
					bool bTemp = true;
					// With iRuleValue 1, only the first character of each tribe may count. The
					// tribe is claimed before the state and attribute tests, so if that first
					// character fails them, the tribe adds nothing. For example, three characters
					// of one tribe and one of another count at most 2.
					if(sTrigerInfo.iRuleValue == 1)// 연합카운팅이야? 
					{
						if(lstCaculationTribeCheck.Contains(Value1))
						{
							bTemp = false;
						}						
						else
						{
							lstCaculationTribeCheck.Add(Value1);
						}
					}

					
					// Sub-kind 0 counts only characters for which IsCharObjTypeNotSummoned()
					// holds, and sub-kind 1 only cards; sub-kind 2 applies no state filter.
					if(iCondition2 == 0 && !pValue.IsCharObjTypeNotSummoned()) //소환된상태여야 계산할 경우
					{
						bTemp = false;
					}
					if(iCondition2 == 1 && !pValue.IsCharObjTypeCard()) //아직 소환 안된 카드상태여야 할 경우
					{
						bTemp = false;
					}
					
					if(bTemp){
						if(sTrigerInfo.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE)
						{
							if(sTrigerInfo.DetailTargetCardType.AttrType == Value2)
							{
								fTotal++;
							}
						}
						else
						{
							fTotal++;
						}
					}
				}
			}
			else
			{
				// With no tribe filter, every character is a candidate, and the shared-tribe rule
				// still applies per tribe.
				bool bTemp = true;

				if(sTrigerInfo.iRuleValue == 1)// 연합카운팅이야?
				{
					if(lstCaculationTribeCheck.Contains(Value1))
					{
						bTemp = false;
					}
					else
					{
						lstCaculationTribeCheck.Add(Value1);
					}
				}
		
				if(iCondition2 == 0 && !pValue.IsCharObjTypeNotSummoned()) //소환된상태여야 계산할 경우
				{
					bTemp = false;
				}
				if(iCondition2 == 1 && !pValue.IsCharObjTypeCard()) //아직 소환 안된 카드상태여야 할 경우
				{
					bTemp = false;
				}
				
				if(bTemp){
					if(sTrigerInfo.DetailTargetCardType.AttrType != Def.E_ATTRIBUTE.NONE)
					{
						if(sTrigerInfo.DetailTargetCardType.AttrType == Value2)
						{
							fTotal++;
						}
					}
					else
					{
						fTotal++;
					}
				}
			}			
		}
		return fTotal;
	}

	//--체크후 스킬 사용
	public bool PlaySkill( Char goEvent, Char goValue, int iTriggerID, int iCondition1, int iCondition2, params object[] paramDatas)
	{
		// goValue is the trigger's owner, and the skill ID and slot come from the owner's own
		// mapping for this trigger. A slot still at -1 means no slot is mapped, so an error is
		// logged and nothing plays.
		Char goTarget = goValue;
        int iSkillID = -1;
        int iSkillSlot = -1;
        if (goTarget.IsTriggerContains(iTriggerID))
        {
            goTarget.GetSkilIDandSkillSlotIndexByTriggerID(iTriggerID, ref iSkillID, ref iSkillSlot);
        }

        if(iSkillSlot == -1){
            Debug.LogError("CharManager.SetTrigger() Error : SkillSlotIndex Error!!!");
		    return false;
	    }

		bool bValue = false;
		if(goEvent.GetInstanceID() == goValue.GetInstanceID())
		{
			bValue = true;
		}

        Info_Trigger.Master_Trigger trigger =  Info_Manager.instance.Trigger.GetTriggerInfo(iTriggerID);
        // When the owner's own creation fired the trigger, no skill is cast. The owner enters the
        // battle-cry state and keeps the slot and skill ID with IsTriggerUseable set, and true is
        // returned before the skill-ID, cooldown and effect steps.
        if (bValue == true && 
            iCondition1 == Info_Trigger.Define_KindData.KIND_CHAR && 
            iCondition2 == Info_Trigger.Define_OpData.CREATE)
        {
			goTarget.ChangeCharStateToBattleCry();
			goTarget.iTriggerSkillSlot  = iSkillSlot;
			goTarget.iTriggerSkillID    = iSkillID;
            goTarget.IsTriggerUseable = true; 
            return true;
		}
		
		// Skill IDs of zero or less play nothing.
		if(iSkillID <= 0)
		{
			return false;
        }

        // A registered special rule replaces the whole skill path and is given the event
        // character's and the owner's cachingGO.
        if (MonoSingleton<TriggerManager>.instance.IsTriggerSpecialRules(trigger.specialRules))
        {
            MonoSingleton<TriggerManager>.instance.RunTriggerSpecialRules(goEvent.cachingGO, goValue.cachingGO, trigger, paramDatas);
        }
        else
        {
            // The act effect plays before the skill checks, so it shows even when the null-skill
            // or cooldown test below returns false.
            goTarget.Play_TriggerActEffect();

            // 스킬체크
            Skill_Base    pBase = goTarget.GetSkillBaseData(iSkillSlot);
            if (pBase == null)
            {
                return false;
            }

            // A skill still cooling down returns false here, which also skips the cast effect and
            // called skill below.
            if (pBase.IsCoolTimeDelay == true)
            {
                return false;
            }

            // [ 특수 스킬 검색하고
            Info_Skill.eSKILL_BASE_TYPE iSkillBaseType = Info_Manager.instance.Skill.GetSkill_BaseType(iSkillID);
            // An aura-buff skill is refreshed on the stage instead of being created as a skill:
            // the owner's existing stage buff for this ID is deleted and then added again.
            if (iSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF)
            {
                MonoSingleton<CharManager>.instance.Delete_StageBuff_Sub(goTarget.cachingGO, iSkillID);
                MonoSingleton<CharManager>.instance.Add_StageBuff(goTarget, iSkillID, 1);
            }
            else
            {
                // 호출 기존Code
                MonoSingleton<SkillManager>.instance.CreateSkill(goValue, iSkillSlot, iSkillID, false);
            }
        }

        // These extras depend only on the trigger row. They run after either the special-rule path
        // or the normal path, unless the normal path returned early.
        if (trigger.iCastEffectPID > 0)
        {
            MonoSingleton<SkillManager>.instance.CreateCastEffect(goValue, trigger.iCastEffectPID);
        }

        if(trigger.iCalledSkillPID > 0){            
            MonoSingleton<SkillManager>.instance.CreateSkillCustom(goTarget, trigger.iCalledSkillPID, null, null, null, 0 , null, null, 0, null);
        }
			
        // Trigger ID 34 also calls an effect on the in-game UI manager.
        if(iTriggerID == 34){
            MonoSingleton<UI_InGameUI_Manager>.instance.Show_Zeus_CombineCard_Effect();
        }
        
        // Reaching this point reports success to SetEvent_Sub, whether a special rule ran or a
        // skill was created.
        return true;
    }

}
