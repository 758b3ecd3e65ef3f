using UnityEngine;

/// <summary>
/// Chain-skill settings kept on a skill prefab: how the chain travels, how long it lives and how
/// many hops it makes.
/// </summary>
[System.Serializable]
public class ChainTableData : MonoBehaviour
{
	// Skill_Chain.AddComponentType 의 번호.
	public enum eCHAIN_TYPE
	{
		NONE = 0,
		SPREAD = 1,
		MOVE = 2,
		MOVE_COUNT = 3,
	}

	public eCHAIN_TYPE eChainType = eCHAIN_TYPE.SPREAD;
	public float fChainLifeTime = 1f;
	public int iHitCount = 1;
}
