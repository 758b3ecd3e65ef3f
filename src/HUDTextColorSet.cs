/*
 * Holds two inspector-set colours for HUD text, one for the player side and one for enemies.
 */
using UnityEngine;

public class HUDTextColorSet : MonoBehaviour
{
    public Color player = Color.white;
	public Color enemy = Color.white;
}
