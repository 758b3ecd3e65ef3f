/*
 * Lets the player pick one difficulty for the island panel. The panel gives each toggle its
 * difficulty and owner through Init, and turns it on or off with SetToggle. A click passes the
 * difficulty back to the panel only while the toggle is usable.
 */
using UnityEngine;

public class UI_Difficulty_Toggle : CachingMonoBehaviour
{
	[SerializeField] private BoxCollider _objectBOX = null;
	[SerializeField] private UIWidget _objectWG = null;
	[SerializeField] private UIToggle _toggle = null;
	[SerializeField] private UILabel _Label_Stamina = null;

	private Info_HeavenlyIsland.EISLAND_DIFFICULTY _type;
	private UI_HeavenlyIsland_Panel basePanel = null;

	protected override void OnDestroy()
	{
		_objectBOX = null;
		_objectWG = null;
		_toggle = null;
		_Label_Stamina = null;
		base.OnDestroy();
	}

	public void Init(Info_HeavenlyIsland.EISLAND_DIFFICULTY type, UI_HeavenlyIsland_Panel panel)
	{
		basePanel = panel;
		_type = type;
	}

	public void SetToggle(bool bUse, string strSta, int iStamina)
	{
		// A disabled collider blocks the click, and OnClickToggle checks that same flag, so a
		// toggle that can't be used never reaches the panel.
		_objectBOX.enabled = bUse;
		_Label_Stamina.SetActive(bUse);
		// An unusable toggle stays visible but is dimmed to 40% opacity, and its stamina label is
		// hidden.
		_objectWG.alpha = bUse ? 1f : 0.4f;
		_Label_Stamina.text = string.Format("{0} {1}", strSta, iStamina);
	}

	public void OnClickToggle()
	{
		if (_objectBOX.enabled)
		{
			_toggle.value = true;
			basePanel.SetIslandType(_type);
		}
	}
}
