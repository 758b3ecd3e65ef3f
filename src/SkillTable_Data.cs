using UnityEngine;

/// <summary>
/// The skill table prefab (STA): its range type and the child objects that carry the effect blocks
/// and the range-specific table data.
/// </summary>
[System.Serializable]
public class SkillTable_Data : MonoBehaviour
{
	public Info_Skill.eSKILL_RANGE_TYPE eRangeType = Info_Skill.eSKILL_RANGE_TYPE.AREA;

	public GameObject _CastEffectPrefab_;
	public GameObject _HitEffectPrefab_;
	public GameObject _SkillEffectPrefab_;

	public GameObject _goAreaTableData_;
	public GameObject _goBezierTableData_;
	public GameObject _goNonTargetTableData_;
	public GameObject _goObjectSkillTableData_;
	public GameObject _goSkillActionTableData_;

	public bool bIsEqualRangeType(Info_Skill.eSKILL_RANGE_TYPE eType)
	{
		return eRangeType == eType;
	}

	/// <summary>
	/// Each slot left empty is filled from the child object of the slot's own name, so a table
	/// prefab may keep its blocks as named children instead of links.
	/// </summary>
	public void InitEffectBlock()
	{
		_CastEffectPrefab_ = findSlot(_CastEffectPrefab_, "_CastEffectPrefab_");
		_HitEffectPrefab_ = findSlot(_HitEffectPrefab_, "_HitEffectPrefab_");
		_SkillEffectPrefab_ = findSlot(_SkillEffectPrefab_, "_SkillEffectPrefab_");
		_goAreaTableData_ = findSlot(_goAreaTableData_, "_goAreaTableData_");
		_goBezierTableData_ = findSlot(_goBezierTableData_, "_goBezierTableData_");
		_goNonTargetTableData_ = findSlot(_goNonTargetTableData_, "_goNonTargetTableData_");
		_goObjectSkillTableData_ = findSlot(_goObjectSkillTableData_, "_goObjectSkillTableData_");
		_goSkillActionTableData_ = findSlot(_goSkillActionTableData_, "_goSkillActionTableData_");
	}

	private GameObject findSlot(GameObject goSlot, string strName)
	{
		if (goSlot != null)
			return goSlot;
		Transform tr = transform.Find(strName);
		return tr == null ? null : tr.gameObject;
	}
}
