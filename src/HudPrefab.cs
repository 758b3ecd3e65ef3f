/*
 * Holds the prefab references that HudMgr.init reads to build its pools, the damage-text manager
 * and the boss mark.
 */
using UnityEngine;

public class HudPrefab : MonoBehaviour
{
	public GameObject hpBar;
	public GameObject skillTooltip;
	public GameObject battleCry;
	public GameObject bossMark;
	public Hud_DamageTextLinker damageText;
	public GameObject goldDrop;
}
