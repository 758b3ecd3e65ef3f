/*
 * Keeps a pool of hit-effect GameObjects for each skill ID and works out the world and local
 * points where skill effects are placed around characters. The pool is a dictionary keyed by skill
 * PID, and each entry is a list of HitEffectBlock records that hold an instance and its scale at
 * the time it was registered. GetHitEffect hands back an inactive pooled instance, or falls
 * through to AddSkillHitEffect, which instantiates, mirrors, parents and registers a new one.
 * RemoveEffectCheck unregisters one instance, DestroySkillHitEffect destroys every block of one
 * PID, and DestroySkillHitEffectList destroys them all; UnLoad and OnDestroy also run it. The
 * static GetEffectPos, CalculatePos and CalculateLocalPos methods turn an ORDERTYPE into a point
 * relative to a character.
 */
using System.Collections.Generic;
using UnityEngine;


//스킬객체 & 히트 이펙트
public class HitEffectBlock
{
    public int skillPID;
    public GameObject goEffect;
    /// <summary>
    /// Scale recorded when the block was built. GetHitEffect copies it back out through its ref
    /// parameter for reused instances.
    /// </summary>
    public Vector3ex originScale;

    public HitEffectBlock(int skillpid_, GameObject goEffect_, Vector3ex originScale_)
    {
        skillPID = skillpid_;
        goEffect = goEffect_;
        originScale = originScale_;
    }

    /// <summary>
    /// Drops the reference without destroying the GameObject, so the destroy methods call Destroy
    /// before this.
    /// </summary>
    public void Remove()
    {
        goEffect = null;
    }
}

/// <summary>
/// 게임의 전구간에 존재하는 이펙트를 관리한다.
/// 생성, 조건, 삭제가 구분되어있으며 생성은 이펙트매니저가 수정하고
/// 삭제는 이펙트 스스로가 처리되지만 특수 이펙트에 한하여 삭제조건이 다른 객체와 연동된다면
/// 이펙트매니저에서 처리함.
/// </summary>
public class EffectManager : MonoSingleton<EffectManager>
{
    public enum EFFECTTYPE
    {
        DEAD = 0,	//시체
        SPAWN,		//대기실
    }

    /// <summary>
    /// Anchor choices. The three CENTER values pick a height on a character: the feet, the body
    /// centre from GetLocalCenterY, or the head from GetLocalTopY. The CUSTOM values add a caller
    /// offset to a character anchor, and GAME_CAMERA_POS uses the offset as an absolute position.
    /// </summary>
    public enum ORDERTYPE
    {
        LOW_CENTER = 0,
        MID_CENTER,
        TOP_CENTER,
        CUSTOM_PLAYER,
        CUSTOM_ENEMY,
        GAME_CAMERA_POS,
        CUSTOM_ENEMY_LOW,   // 적캐릭터 바닥부치
        CUSTOM_ENEMY_TOP,   // 적캐릭터 머리부치
        CUSTOM_ENEMY_MID,   // 적캐릭터 몸통부치
    }

    //SkillHitEffect List
    Dictionary<int, List<HitEffectBlock>> dicSkillHitEffectList = new Dictionary<int, List<HitEffectBlock>>();


    /// <summary>
    /// Empties the map without calling Destroy, so the instances remain in the scene.
    /// DestroySkillHitEffectList removes them as well.
    /// </summary>
    public void ClearSkillHitEffectList()
    {
        if (dicSkillHitEffectList != null)
            dicSkillHitEffectList.Clear();
    }

    public override void Init()
    {
        // Disabling the component stops Unity's per-frame messages for it; everything here runs
        // through direct calls.
        enabled = false;
    }

    public override void UnLoad()
    {

        DestroySkillHitEffectList();

        base.UnLoad();
    }

    public void DestroySkillHitEffectList()
    {
        if (dicSkillHitEffectList != null)
        {
            foreach (KeyValuePair<int, List<HitEffectBlock>> pair in dicSkillHitEffectList)
            {
                List<HitEffectBlock> list = pair.Value;
                // Each block's instance is destroyed and its reference cleared through a snapshot
                // array. The list is then handed to Util.ListDeleteAll, and after the loop the
                // dictionary goes to Util.DicDeleteAllToKeyIntList.
                HitEffectBlock[] array = list.ToArray();
                for (int i = 0; i < array.Length; ++i)
                {
                    if (array[i].goEffect != null)
                    {
                        Destroy(array[i].goEffect);
                        array[i].goEffect = null;
                    }

                    array[i].Remove();
                    array[i] = null;
                }
                Util.ListDeleteAll(list);
                array = null;
            }
            Util.DicDeleteAllToKeyIntList(dicSkillHitEffectList);
        }
    }

    public void DestroySkillHitEffect(int pid)
    {
        if (dicSkillHitEffectList != null)
        {
            foreach (KeyValuePair<int, List<HitEffectBlock>> pair in dicSkillHitEffectList)
            {
                List<HitEffectBlock> list = pair.Value;
                // Iterating a snapshot lets list.Remove change the live list without disturbing
                // the loop. Every key is scanned, and a block is matched by its own skillPID
                // rather than by the dictionary key. A list emptied here keeps its key.
                HitEffectBlock[] array = list.ToArray();
                for (int i = 0; i < array.Length; ++i)
                {
                    if (array[i].skillPID == pid)
                    {
                        if (array[i].goEffect != null)
                        {
                            Destroy(array[i].goEffect);
                            array[i].goEffect = null;
                        }

                        array[i].Remove();
                        list.Remove(array[i]);
                        array[i] = null;
                    }
                }
                array = null;
            }
        }
    }

    protected override void OnDestroy()
    {
        DestroySkillHitEffectList();
        // Nulling after the destroy makes the null-guarded clear and destroy methods do nothing on
        // later calls.
        dicSkillHitEffectList = null;

        base.OnDestroy();
    }

    /// <summary>
    /// Walks the hierarchy depth first, removing MeshFilter and MeshRenderer and unloading the
    /// renderer's main texture on each node. Destroy is deferred to the end of the frame, so the
    /// Renderer lookup below can still find a MeshRenderer that is queued for removal.
    /// </summary>
    void DestroyObjects(Transform trans)
    {
        for (int i = 0; i < trans.childCount; ++i)
        {
            DestroyObjects(trans.GetChild(i));
        }

        MeshFilter mesh = trans.GetComponent<MeshFilter>();
        if (mesh != null)
            Destroy(mesh);

        MeshRenderer meshRenderer = trans.GetComponent<MeshRenderer>();
        if (meshRenderer != null)
            Destroy(meshRenderer);

        if (trans.GetComponent<Renderer>() != null && trans.GetComponent<Renderer>().material != null)
        {
            Texture texture = trans.GetComponent<Renderer>().material.mainTexture;
            if (texture != null)
                Resources.UnloadAsset(texture);
        }
    }



    /// <summary>
    /// Writes the result into skillBaseEffectPos and also returns it. For CUSTOM_PLAYER with
    /// effectPos (1, 0.5, 0) and a left-facing caster at (10, 0, 0) whose centre height is 2, the
    /// anchor is (10, 2, -1) and the mirrored offset is (-1, 0.5, 0), which gives (9, 2.5, -1).
    /// </summary>
    public static Vector3 GetEffectPos(ref Vector3 skillBaseEffectPos,
                                       ORDERTYPE orderType,
                                       Vector3 effectPos,
                                       Char castChar,
                                       Char effectTargetChar,
                                       Vector3 CastCharPos = default(Vector3))
    {
        Vector3 temp = new Vector3();
        if (orderType == ORDERTYPE.CUSTOM_PLAYER)
        {
            skillBaseEffectPos = effectPos;
            if (castChar != null)
            {
                temp = EffectManager.CalculatePos(castChar, ORDERTYPE.MID_CENTER);
                if (castChar.IsDirectionLeft())
                    skillBaseEffectPos.x *= -1;
            }
            else
            {
                // With no caster, the unmirrored offset is added to CastCharPos, which defaults to
                // the origin.
                temp = CastCharPos;
            }
            skillBaseEffectPos += temp;
        }
        else if (orderType == ORDERTYPE.CUSTOM_ENEMY || orderType == ORDERTYPE.CUSTOM_ENEMY_LOW || orderType == ORDERTYPE.CUSTOM_ENEMY_TOP || orderType == ORDERTYPE.CUSTOM_ENEMY_MID)
        {
            // With no target, skillBaseEffectPos keeps the value passed in and is returned
            // unchanged.
            if (effectTargetChar != null)
            {
                skillBaseEffectPos = effectPos;
                if (orderType == ORDERTYPE.CUSTOM_ENEMY_LOW)//적 캐릭터 바닥
                {
                    temp = EffectManager.CalculatePos(effectTargetChar, ORDERTYPE.LOW_CENTER);
                }
                else if (orderType == ORDERTYPE.CUSTOM_ENEMY_TOP)//적 캐릭터 머리
                {
                    temp = EffectManager.CalculatePos(effectTargetChar, ORDERTYPE.TOP_CENTER);
                }
                else if (orderType == ORDERTYPE.CUSTOM_ENEMY_MID)//적 캐릭터 몸통
                {
                    temp = EffectManager.CalculatePos(effectTargetChar, ORDERTYPE.MID_CENTER);
                }
                else
                {
                    // Plain CUSTOM_ENEMY uses the same body-centre anchor as CUSTOM_ENEMY_MID.
                    temp = EffectManager.CalculatePos(effectTargetChar, ORDERTYPE.MID_CENTER);
                }

                //적의 스킬에서 자신을 공격하는 스킬일수도 있으므로. (현재 캐릭터 스킬로만 수행하므로 문제는 없음)
                if (castChar != null)
                {
                    // The x offset is mirrored only when caster and target differ in charLoadType
                    // and the target stands to the left of the caster. Pairs of the same type keep
                    // the offset as given.
                    if (effectTargetChar.charLoadType != castChar.charLoadType)
                    {
                        if (effectTargetChar.cachingTR.position.x < castChar.cachingTR.position.x)
                            skillBaseEffectPos.x *= -1;
                    }
                }

                skillBaseEffectPos += temp;
            }
            else
                Debug.Log(string.Empty);
        }
        else if (orderType == ORDERTYPE.GAME_CAMERA_POS)
        {
            // The offset is used as it is, with no character anchor added.
            skillBaseEffectPos = effectPos;
        }
        else if (castChar != null) //적 캐릭터, 캐릭터 공통 발 위치 사용하자.
        {
            // The three CENTER types ignore effectPos and return the caster's anchor itself.
            // Without a caster they return CastCharPos.
            skillBaseEffectPos = EffectManager.CalculatePos(castChar, orderType);
        }
        else
            skillBaseEffectPos = CastCharPos;

        return skillBaseEffectPos;
    }

    public static Vector3 CalculatePos(Char_Skill_Object CharSkillObj, ORDERTYPE type)
    {
        return CalculatePos(CharSkillObj.cachingTR, type);
    }
    /// <summary>
    /// Transforms and GameObjects without a Char component get their raw position, with no z shift
    /// and no height added.
    /// </summary>
    public static Vector3 CalculatePos(Transform Trans, ORDERTYPE type)
    {
        Char c = Trans.GetComponent<Char>();
        return c == null ? Trans.position : CalculatePos(c, type);
    }
    public static Vector3 CalculatePos(GameObject go, ORDERTYPE type)
    {
        Char c = go.GetComponent<Char>();
        return c == null ? go.transform.position : CalculatePos(c, type);
    }
    /// <summary>
    /// Each anchor sits one unit lower in z than the character. LOW_CENTER and any non-CENTER value
    /// keep the foot height. For example, a character at (3, 0, 5) with centre height 1.2 gives (3,
    /// 1.2, 4) for MID_CENTER.
    /// </summary>
    public static Vector3 CalculatePos(Char c, ORDERTYPE type)
    {
        Vector3 pos = c.cachingTR.position;
        pos.z--;

        switch (type)
        {
            case EffectManager.ORDERTYPE.LOW_CENTER: break;
            case EffectManager.ORDERTYPE.MID_CENTER: pos.y += c.GetLocalCenterY(); break;
            case EffectManager.ORDERTYPE.TOP_CENTER: pos.y += c.GetLocalTopY(); break;
        }
        return pos;
    }


    public static Vector3 CalculateLocalPos(Char_Skill_Object skillObj, ORDERTYPE type)
    {
        return CalculateLocalPos(skillObj.cachingTR, type);
    }
    public static Vector3 CalculateLocalPos(Transform Trans, ORDERTYPE type)
    {
        return CalculateLocalPos(Trans.GetComponent<Char>(), type);
    }
    public static Vector3 CalculateLocalPos(GameObject go, ORDERTYPE type)
    {
        return CalculateLocalPos(go.GetComponent<Char>(), type);
    }
    /// <summary>
    /// Gives the same anchors relative to the character's own origin: x is 0, z is -1, and y is 0
    /// or the centre or top height. A null character or a non-CENTER type gives (0, 0, -1). The
    /// Transform and GameObject overloads pass null through when there is no Char.
    /// </summary>
    public static Vector3 CalculateLocalPos(Char c, ORDERTYPE type)
    {
        Vector3 pos = new Vector3(0, 0, -1);
        if (c != null)
        {
            switch (type)
            {
                case EffectManager.ORDERTYPE.LOW_CENTER: pos = new Vector3(0, 0, -1); break;
                case EffectManager.ORDERTYPE.MID_CENTER: pos = new Vector3(0, c.GetLocalCenterY(), -1); break;
                case EffectManager.ORDERTYPE.TOP_CENTER: pos = new Vector3(0, c.GetLocalTopY(), -1); break;
            }
        }

        return pos;
    }

    //Hit Effect
    public void AddHitEffect(int skillPID, GameObject hitEffect)
    {
        // Creates the list on the first use of a PID. The same GameObject is not checked for, so
        // adding it twice stores two blocks.
        if (!dicSkillHitEffectList.ContainsKey(skillPID))
        {
            dicSkillHitEffectList.Add(skillPID, new List<HitEffectBlock>());
        }

        dicSkillHitEffectList[skillPID].Add(new HitEffectBlock(skillPID, hitEffect, (Vector3ex)hitEffect.transform.localScale));
    }

    /// <summary>
    /// Takes the first pooled instance that exists and is inactive. It stays in the list, so
    /// activating it is what keeps a later call from taking it again. The callback is appended with
    /// += to any already on its Effect3D_Destroy. A new PID, or a pool with nothing free, goes to
    /// AddSkillHitEffect. New instances are filed under skillInfo.iPID, so that value must equal
    /// skillPID for the pool to find them again.
    /// </summary>
    public GameObject GetHitEffect(int skillPID, Info_Skill.Master_Skill skillInfo, ref Vector3 originScale, deleCallBackFunction deleEffect3DDestroy = null)
    {
        if (dicSkillHitEffectList.ContainsKey(skillPID))
        {
            for (int i = 0; i < dicSkillHitEffectList[skillPID].Count; i++)
            {
                HitEffectBlock effect = dicSkillHitEffectList[skillPID][i];
                if (effect.goEffect != null && !effect.goEffect.activeSelf)
                {
                    Effect3D_Destroy efftDestory = effect.goEffect.GetComponent<Effect3D_Destroy>();
                    if (efftDestory != null)
                    {
                        efftDestory.deleCallBack += deleEffect3DDestroy;
                    }
                    originScale = (Vector3)effect.originScale;
                    return effect.goEffect;
                }
            }

            //여기로 왔다는 것은 히트 이펙트가 다 사용되서 꺼내갈 수 있는 이펙트가 없다는 의미.
            //그렇다면 새로 만들어서 넘겨줘야 한다.
            return AddSkillHitEffect(skillInfo, ref originScale, deleEffect3DDestroy);
        }
        //히가 이펙트 리스트에 key값으로 PID값이 없다는 것은 아직 한번도 생성하지 않았다는 것.
        else
        {
            Debug.LogWarning("생성 OK~~~");
            return AddSkillHitEffect(skillInfo, ref originScale, deleEffect3DDestroy);
        }
    }

    /// <summary>
    /// Instantiates at the origin and leaves the instance inactive for the caller to enable.
    /// Returns null when the skill has no hit-effect asset.
    /// </summary>
    GameObject AddSkillHitEffect(Info_Skill.Master_Skill skillInfo, ref Vector3 originScale, deleCallBackFunction deleEffect3DDestroy = null)
    {
        GameObject effect_Hit = skillInfo.LoadHitEffect();
        if (effect_Hit == null)
            return null;

        {
            GameObject hitEffectObject = Instantiate(effect_Hit, Vector3.zero, Quaternion.identity) as GameObject;

            //우선적으로 비활성화를 해놓도록 한다. (새로 생성한 것은 어차피 활성화가 될 놈만 만들어지는 것이므로...)
            hitEffectObject.SetActive(false);

            if (hitEffectObject != null)
            {
                // Only skills with a positive destroy time get Effect3D_Destroy, so only their
                // instances report back through deleEffect3DDestroy.
                if (skillInfo.fHitEffect3D_DestoryTime > 0f)
                {
                    Effect3D_Destroy efftDestory = hitEffectObject.AddComponent<Effect3D_Destroy>();
                    efftDestory.deleCallBack = deleEffect3DDestroy;
                }
            }

            //히트 이펙트
            SkillManager.instance.SetParent(hitEffectObject);

            // Mirrors the instance horizontally. A prefab scale of (1, 1, 1) becomes (-1, 1, 1),
            // and that flipped value is both stored in the block and returned as originScale.
            Vector3 scale = hitEffectObject.transform.localScale;
            scale.x = -scale.x;
            hitEffectObject.transform.localScale = scale;

            if (dicSkillHitEffectList.ContainsKey(skillInfo.iPID))
            {
                dicSkillHitEffectList[skillInfo.iPID].Add(new HitEffectBlock(skillInfo.iPID, hitEffectObject, (Vector3ex)hitEffectObject.transform.localScale));
            }
            else
            {
                AddHitEffect(skillInfo.iPID, hitEffectObject);
            }

            originScale = hitEffectObject.transform.localScale;
            return hitEffectObject;
        }
    }

    /// <summary>
    /// Unregisters one instance without destroying it and stops at the first match. When the PID's
    /// list becomes empty its key is removed, so the next GetHitEffect for that PID takes the
    /// first-use path.
    /// </summary>
    public void RemoveEffectCheck(GameObject goEffect, Info_Skill.Master_Skill skillBase)
    {
        if (skillBase != null)
        {
            if (dicSkillHitEffectList.ContainsKey(skillBase.iPID))
            {
                for (int i = 0; i < dicSkillHitEffectList[skillBase.iPID].Count; i++)
                {
                    if (dicSkillHitEffectList[skillBase.iPID][i] != null)
                    {
                        if (dicSkillHitEffectList[skillBase.iPID][i].goEffect != null)
                        {
                            if (dicSkillHitEffectList[skillBase.iPID][i].goEffect == goEffect)
                            {
                                dicSkillHitEffectList[skillBase.iPID].RemoveAt(i);
                                //리스트가 없다면 지워준다.
                                if (dicSkillHitEffectList[skillBase.iPID].Count <= 0)
                                {
                                    dicSkillHitEffectList.Remove(skillBase.iPID);
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
