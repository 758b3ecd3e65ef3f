/*
 * Holds a fixed array of nine prefab slots, hidden from the Inspector.
 */
using UnityEngine;

public class Hud_DamageTextLinker : MonoBehaviour
{
	[HideInInspector]
	public GameObject[] prefabs = new GameObject[9];
}
