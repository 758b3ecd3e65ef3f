using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill-object settings kept on a skill prefab: the object's char, its skills, how it moves and
/// when it disappears.
/// </summary>
[System.Serializable]
public class ObjectTableData : MonoBehaviour
{
	public int CharacterID;
	public Info_AddObject.eACTION_PATTERN eActionPattern = Info_AddObject.eACTION_PATTERN.MOVE_PATTERN;
	public Info_AddObject.eSKILL_USE_PATTERN eSkillUsePattern = Info_AddObject.eSKILL_USE_PATTERN.ORDER;
	public List<int> listSkillID = new List<int>();
	public float fSkillCoolTime;
	public float fObjectDeleteTime;
	public bool bLoopPattern;
	public float fMoveSpeed;
	public List<Vector2> listMovePosition = new List<Vector2>();
	// 이펙트 편집기에서만 쓰는 스킬 테이블 연결.
	public GameObject goLinkSkillTableData_OnlyEffectEditor;
}
