/*
 * Shows the locked or unlocked look of a detail button for a level supplied by the caller, using
 * the same grey, lock-sprite and "<level> Open" rules as the home button, and hides Efx_Open when
 * disabled.
 */
using UnityEngine;

public class UI_HomeButtonDetail : CachingMonoBehaviour
{
	[SerializeField] private UILabel	Label_Text;
	[SerializeField] private UILabel    Label_OpenLevel_Text;
	[SerializeField] private UISprite	Sprite_Lock;
	[SerializeField] private GameObject	Active_effect;
	[SerializeField] private GameObject	Efx_Open;

	void OnDisable()
	{
		if(Efx_Open != null) {
			if(Efx_Open.activeSelf) {
				Efx_Open.SetActive(false);
			}
		}
	}

	protected override void OnDestroy()
	{
		this.Label_Text = null;
		this.Label_OpenLevel_Text = null;
		this.Sprite_Lock = null;
		this.Active_effect = null;
		this.Efx_Open = null;

		base.OnDestroy();
	}
	
	/// <summary>
	/// GetLevelLimitType 0 means locked: grey label, visible lock and "&lt;level&gt; Open" text.
	/// Any other value gives a white label and a hidden lock. Active_effect needs Sprite_Lock
	/// assigned, because the lock sprite is read without a check.
	/// </summary>
	public bool SetNeedLevel(int iNeedLevel)
	{
		int LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
		
		if(LvLimitType==0)
		{
			if(Label_Text != null)
				Label_Text.color = new Color32(90, 90, 90, 255);
			
			if(Sprite_Lock != null)
				Sprite_Lock.SetActive(true);
			
			if(Label_OpenLevel_Text != null)
				Label_OpenLevel_Text.text = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));
		}
		else
		{
			if(Label_Text != null) 
				Label_Text.color = Color.white;
			if(Sprite_Lock != null) 
				Sprite_Lock.SetActive(false);
		}			
		
		
		bool one_lock =false;
		
		if(Active_effect != null)
		{
			Active_effect.SetActive(!Sprite_Lock.cachedGameObject.activeSelf);
			if(LvLimitType==1 && one_lock)
			{
				Efx_Open.SetActive(!Sprite_Lock.cachedGameObject.activeSelf);
			}
		}			
		
		return one_lock;		
	}		
	
} // end of class
