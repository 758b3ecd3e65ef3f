/*
 * One stage entry in the dungeon info list. It renames its object after the stage PID, shows the
 * stage name and the selection marker, and passes clicks to the info UI.
 */
using UnityEngine;

public class UI_Guild_JourneyInfo_Stage : CachingMonoBehaviour
{
	[SerializeField]
	private UI_Guild_JourneyInfo _infoUI;

	[SerializeField]
	private UILabel _label_StageName;

	[SerializeField]
	private GameObject _selectedGO;

	private Info_GuildJourney.GuildDungeon_Stage _stageData;

	protected override void OnDestroy()
	{
		_infoUI = null;
		_label_StageName = null;
		_selectedGO = null;
		base.OnDestroy();
	}

	public void SetStageUI(Info_GuildJourney.GuildDungeon_Stage stageData, bool bSelected)
	{
		SetActive(true);
		_stageData = stageData;
		// For example, stage PID 101 names the object "Stage_101".
		cachingGO.name = $"Stage_{_stageData.iPID}";
		_label_StageName.text = _stageData.GetStageName();
		_selectedGO.SetActive(bSelected);
	}

	public void OnClickStage()
	{
		// Clicking the stage that is already selected does nothing.
		if (!_selectedGO.activeSelf)
		{
			_infoUI.OnSelectStage(_stageData);
		}
	}
}
