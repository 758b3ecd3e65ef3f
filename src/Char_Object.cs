/*
 * Runs a spawned skill object that belongs to the character that created it. OnCreateChar stores
 * the creator, the add-object record and the disable callback. It then attaches a movement-pattern
 * component chosen by the record's action pattern. Last, it loads up to three skills from the
 * record's skill IDs under a child "Skill_Object" holder. OnSkillLoop activates the object, picks
 * a facing direction from the caster's x scale, starts the pattern and arms a countdown, and
 * FixedUpdate runs that countdown down to disable the object. Skills reached through each loaded
 * skill's iStraightSkillID chain are also created and kept by ID, so the character can drive them
 * directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


//추가 스킬 오브젝트.
public class Char_Object : Char_Skill_Object , ISkillAccountCustom
{
    /// <summary>
    /// Returned by GetChar, and also handed to the pattern and to the skill-pause check in Update.
    /// </summary>
    public Char CreatorChar;
    public GameObject Skill_Object;
    public Skill_Base[] SkillBaseData;
    /// <summary>
    /// Record that supplies the three skill IDs, the action pattern and the delete time used by
    /// OnSkillLoop.
    /// </summary>
    Info_AddObject.cAddObject_Base addObjectData;
    ObjectPattern_Base objectPatternBase;

    public deleDisableObjectCallBack deleObjectCallBack;


    /// <summary>
    /// Set on every OnSkillLoop to either (-1,0,0) or (1,0,0), depending on the caster's x scale.
    /// </summary>
    public Vector3 Direction = new Vector3();

    /// <summary>
    /// Seconds left before FixedUpdate disables the object; at 0 or below, no countdown runs.
    /// </summary>
    public float fNeedDisableTime;
    //스킬 커스텀화 세팅   
	public Dictionary<int, Skill_Base> dicAddSkillCustomSkillBase = new Dictionary<int, Skill_Base>();

    public Char_Object()
    { }

    public override Char GetChar()
    {
        return CreatorChar;
    }
 
    /// <summary>
    /// Drops every reference and destroys the child holder together with the skills parented under
    /// it, then destroys the custom skills.
    /// </summary>
    protected override void OnDestroy()
    {
		CreatorChar = null;

		if (Skill_Object != null)
		{
			GameObject.Destroy(Skill_Object);
			Skill_Object = null;
		}

        if (SkillBaseData != null)
        {
            for (int i = 0; i < SkillBaseData.Length; ++i)
            {
                SkillBaseData[i] = null;
            }
            SkillBaseData = null;
        }

        addObjectData = null;
        objectPatternBase = null;
        deleObjectCallBack = null;

        // Passing true nulls the dictionary instead of clearing it, so the custom-skill methods
        // must not run after this.
        DestroySkillCustom(true);

        base.OnDestroy();
    }

    /// <summary>
    /// Order matters: the record has to be stored by InitChar_Object before SetInfo_Object reads
    /// its skill IDs.
    /// </summary>
    public void OnCreateChar(Char CreatorChar_, Info_AddObject.cAddObject_Base addObjectData_, deleDisableObjectCallBack deleObjectCallBack_)
    {
        InitChar_Object(CreatorChar_, addObjectData_, deleObjectCallBack_);
        SetInfo_Object();
    }

    void InitChar_Object(Char CreatorChar_, Info_AddObject.cAddObject_Base addObjectData_, deleDisableObjectCallBack deleObjectCallBack_)
    {
        CreatorChar = CreatorChar_;
        addObjectData = addObjectData_;

        deleObjectCallBack = deleObjectCallBack_;

        // With no creator, no pattern component is added, but OnCreateChar still goes on to load
        // the skills.
        if (CreatorChar == null)
        {
            Debug.LogError("Error...Not CharObject CreatorChar");
            return;
        }

        SetCharObjectPosition();
    }

    /// <summary>
    /// Creates the child holder once, at zero local offset; both skill-loading paths call it so
    /// that Add_Skill_Object always receives a holder.
    /// </summary>
    void validateSkill_Object()
    {
        Transform Parent_Transform = this.transform;

        //스킬이펙트 오브젝트가 생성되지 않았다면 생성합니다.
        if (Skill_Object == null)
        {
            Skill_Object = new GameObject("Skill_Object");
            Transform tr = Skill_Object.transform;
            tr.parent = Parent_Transform;
            tr.localPosition = Vector3.zero;
        }
    }

    void SetInfo_Object()
    {
        LoadSkill_Object();
    }

    void LoadSkill_Object()
    {
        validateSkill_Object();

        // Always three slots, and SkillBaseData[i] lines up with iSkill_ID(i+1).
        List<int> objList = new List<int>();
        objList.Add(addObjectData.iSkill_ID1);
        objList.Add(addObjectData.iSkill_ID2);
        objList.Add(addObjectData.iSkill_ID3);


        SkillBaseData = new Skill_Base[objList.Count];


        for (int i = 0; i < objList.Count; ++i)
        {
            // An ID of 0 or below marks an empty slot that stays null; the custom check skips null
            // slots.
            if (objList[i] > 0)
            {
                Info_Skill.Master_Skill info_Skill_Next = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(objList[i]);
                SkillBaseData[i] = MonoSingleton<SkillManager>.instance.Add_Skill_Object(this.gameObject, 1, 0, info_Skill_Next, Skill_Object);
            }
            else
            {
                SkillBaseData[i] = null;
            }

        }

        // Must run after the array is filled, because the custom check walks SkillBaseData.
        AddInitSkillCustom_Check();
    }

    void SetCharObjectPosition()
    {
        // Each action pattern adds its own pattern component to this GameObject; the component is
        // then given the record by Init.
        switch (addObjectData.eActionPattern)
        {
            case Info_AddObject.eACTION_PATTERN.MOVE_PATTERN: objectPatternBase = this.gameObject.AddComponent<ObjectPattern_Move>(); break;
            case Info_AddObject.eACTION_PATTERN.PIXED_POSITION: objectPatternBase = this.gameObject.AddComponent<ObjectPattern_Pixed>(); break;
            case Info_AddObject.eACTION_PATTERN.FOLLOW_CREATOR: objectPatternBase = this.gameObject.AddComponent<ObjectPattern_FollowCreator>(); break;
            case Info_AddObject.eACTION_PATTERN.MOVE_PATTERN_FROM_CREATOR: objectPatternBase = this.gameObject.AddComponent<ObjectPattern_MoveFromCreator>(); break;
        }

        objectPatternBase.Init(addObjectData);
    }

    public virtual void OnSkillLoop(Char castChar, int calledSkillID, GameObject goSkillTableDataLInker = null)
    {
        this.gameObject.SetActive(true);
        if (goSkillTableDataLInker != null)
        {
            SkillTable_Data cloneTableData = goSkillTableDataLInker.GetComponent<SkillTable_Data>();
            if (cloneTableData != null)
            {
            }
        }


        // An x scale of 1 or more gives Direction (-1,0,0); for example, a scale of -1 gives
        // (1,0,0).
        float fAngleCheck = castChar.cachingTR.localScale.x;
        if (fAngleCheck >= 1f)
        {
            Direction = new Vector3(-1, 0, 0);
        }
        else
        {
            Direction = new Vector3(1, 0, 0);
        }

        objectPatternBase.StartPattern(CreatorChar, calledSkillID);
        // The timer is armed after the pattern starts; an fObject_DeleteTime of 0 leaves the
        // object active with no countdown.
        fNeedDisableTime = addObjectData.fObject_DeleteTime;
    }

    // A skill object is over once it has been disabled.
    public bool IsDead()
    {
        return cachingGO == null || cachingGO.activeSelf == false;
    }

    /// <summary>
    /// Resets the pattern before deactivating, so the next OnSkillLoop calls StartPattern on a
    /// reset pattern.
    /// </summary>
    public virtual void SetInitDisable()
    {
        if (objectPatternBase != null)
        {
            objectPatternBase.ResetPattern();
        }

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Does nothing beyond the pause check; subclasses can override it.
    /// </summary>
    protected virtual void Update()
    {
        // 스킬 시간 멈춤이 있으면 무시
        if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(CreatorChar))
        {
            return;
        }
    }

	protected virtual void FixedUpdate()
    {
		// While bBtnSkill is set, the countdown is frozen.
		if (MonoSingleton<SkillManager>.instance.bBtnSkill) { return; }
		if (fNeedDisableTime > 0)
		{
			// For example, 0.5 s with a 0.02 s step reaches the epsilon after about 25 steps, then
			// the object disables itself.
			fNeedDisableTime -= Time.deltaTime;
			if (fNeedDisableTime <= SR_Global.fEpsilon)
			{
				SetInitDisable();
			}
		}
    }

	/// <summary>
	/// Destroys any custom skills already built before rebuilding them from the current
	/// SkillBaseData.
	/// </summary>
	public void AddInitSkillCustom_Check()
	{
		DestroySkillCustom();
		SkillTable_InitSkillCustomCheck();
	}
	protected virtual void SkillTable_InitSkillCustomCheck()
	{

		for (int i = 0; i < SkillBaseData.Length;++i )
		{
			if (SkillBaseData[i] != null)
			{
				CheckNeedInitSkillCustom(SkillBaseData[i].nSkillNum);
			}
		}
       
	}
    
    /// <summary>
    /// Recurses down the iStraightSkillID chain and adds the deepest link first. For example, A→B→C
    /// adds C and then B; A itself is never added here.
    /// </summary>
    public void CheckNeedInitSkillCustom(int skillPID)
    {
        Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID);
        if (skillData.iStraightSkillID > 0)
        {
            CheckNeedInitSkillCustom(skillData.iStraightSkillID);
            AddSkillCustomSkillBaseListFunction(skillData.iStraightSkillID);
        }
    }
	/// <summary>
	/// IDs of 0 or below are ignored, and IDs already present are not created twice. A null
	/// creation result is not stored, so a later call tries that ID again.
	/// </summary>
	public void AddSkillCustomSkillBaseListFunction(int customSkillPID)
	{
		if (customSkillPID <= 0) { return; }
        validateSkill_Object();
        
        if( dicAddSkillCustomSkillBase.ContainsKey(customSkillPID) == false )
        {
            Info_Skill.Master_Skill info_Skill_Next = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(customSkillPID);

            Skill_Base createdSkillBase = MonoSingleton<SkillManager>.instance.Add_Skill_Object(this.gameObject, 1, 0, info_Skill_Next, Skill_Object);
            if (createdSkillBase == null)
            {
                return;
            }

            dicAddSkillCustomSkillBase.Add(customSkillPID, createdSkillBase);
        }

	}
	//이하는 스킬을 특정 상황에 캐릭터가 직접 제어해야할 때 쓰는 내용
	public Skill_Base GetSkillCustomSkillBase(int customSkillPID)
	{
		// Returns null for any ID that was not added.
		if (dicAddSkillCustomSkillBase.ContainsKey(customSkillPID)==false) { return null; }
        return dicAddSkillCustomSkillBase[customSkillPID];
	}
	/// <summary>
	/// Copies the values into a list and destroys each Skill_Base component. Unity completes these
	/// destroys at the end of the frame.
	/// </summary>
	public void DestroySkillCustom(bool bAddRoot = false)
	{
		List<Skill_Base> ListSkillBase = dicAddSkillCustomSkillBase.Values.ToList<Skill_Base>();
        for (int i = ListSkillBase.Count - 1; i >= 0; --i)
        {
            GameObject.Destroy(ListSkillBase[i]);
        }
        ListSkillBase = null;


        // True is passed only from OnDestroy; otherwise the dictionary is cleared so it can be
        // refilled.
        if (bAddRoot)
        {
            dicAddSkillCustomSkillBase = null;
        }
        else
        {
            dicAddSkillCustomSkillBase.Clear();
        }

	}

}
