/*
 * Base component for battle objects. It checks the object's tag against fixed tag names and offers
 * virtual character and shield accessors that return null unless a subclass overrides them.
 */
using UnityEngine;
using glib;

/// <summary>
/// 기본 캐릭 액션.
/// </summary>
public class Char_Skill_Object : CachingMonoBehaviour {
    
    protected const string c_tagPlayer = "Player";
    protected const string c_tagMonster = "Monster";
    protected const string c_tagObject = "Object";
    protected const string c_tagAccount = "Account";

    bool checkTag(string ckTag) { return CompareTag(ckTag); }

    public bool IsPlayerTag() { return checkTag(c_tagPlayer); }
    public bool IsMonsterTag() { return checkTag(c_tagMonster); }
    public bool IsObjectTag() { return checkTag(c_tagObject); }
    public bool IsAccountTag() { return checkTag(c_tagAccount); }
    public bool IsSameTag(string ckTag) { return checkTag(ckTag); }

    public virtual Char GetChar() { return null; }

    public virtual DefensiveMatrix GetShieldObj() { return null; }
}
