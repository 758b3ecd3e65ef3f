/*
 * Plays a banner announcing a monster rushing into a guild dungeon stage, then spawns that
 * monster. InitObject fills the image and texts from the current in-rush monster and hides the
 * panel. PlayStart stores the stage and shows the banner. Animation events, through the trigger
 * component, or SetVisibleEffect(false) end the banner through OnPlayDone. The stored stage is
 * cleared after spawning, so each PlayStart summons the monster at most once.
 */
using UnityEngine;

public class UI_InGameUI_InRushEvent : CachingMonoBehaviour
{
	[SerializeField]
	private Animator _animator;
	[SerializeField]
	private UITexture Tex_Char;
	[SerializeField]
	private UILabel Label_InRush;
	[SerializeField]
	private UILabel Label_Desc;
	private Info_GuildJourney.GuildDungeon_Stage _dungeonStageInfo;
	public UI_InGameUI_InRushEvent()
	{
	}
	protected override void OnDestroy()
	{
		this.Tex_Char = null;
		this.Label_InRush = null;
		this.Label_Desc = null;
		base.OnDestroy();
	}
	public override void SetActive(bool bActive)
	{
		// The animator is re-enabled on every show or hide, before the object is toggled.
		if (this._animator != null)
		{
			this._animator.enabled = true;
		}
		base.SetActive(bActive);
	}
	public void InitObject()
	{
		Info_Manager instance = MonoSingleton<Info_Manager>.instance;
		Info_GuildJourney.GuildDungeon_StageInRushMonster inRushMonster = instance.GuildJourney.GetInRushMonster();
		// With no in-rush monster or no character data, the image and both texts are left blank.
		Info_Char.Master_Char master_Char = (inRushMonster == null) ? null : inRushMonster.masterChar;
		if (master_Char != null)
		{
			IconUtil.SetCharFullBodyImage(this.Tex_Char, inRushMonster.iCharPID);
			string @string = instance.String.GetString(master_Char.Name);
			// Both labels insert the monster's localized name into a string-table template.
			this.Label_InRush.text = string.Format(instance.String.GetString("Guild_Dungeon41"), @string);
			this.Label_Desc.text = string.Format(instance.String.GetString("Guild_Dungeon42"), @string);
		}
		else
		{
			this.Tex_Char.mainTexture = null;
			this.Label_InRush.text = string.Empty;
			this.Label_Desc.text = string.Empty;
		}
		this.SetActive(false);
	}
	public void PlayStart(Info_GuildJourney.GuildDungeon_Stage stageInfo)
	{
		this._dungeonStageInfo = stageInfo;
		this.SetActive(true);
	}
	public void OnPlayDone()
	{
		this.SpawnInRushMonster();
		this.SetActive(false);
	}
	public void SetVisibleEffect(bool bVisible)
	{
		// Hiding the effect during play skips the rest of the animation but still spawns the
		// monster.
		if (!bVisible && base.activeSelf)
		{
			this.OnPlayDone();
		}
	}
	public void SpawnInRushMonster()
	{
		if (this._dungeonStageInfo != null)
		{
			MonoSingleton<CharManager>.instance.SummonGuildDungeonInRushMonster(this._dungeonStageInfo);
			this._dungeonStageInfo = null;
		}
	}
}
