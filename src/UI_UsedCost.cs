using UnityEngine;
using System.Collections.Generic;
using SR;
using SRDefine;

/// <summary>
/// Collapsible panel that shows the used cost and one line per reward cost tier for the current
/// board.
/// </summary>
public class UI_UsedCost : CachingMonoBehaviour
{
	[SerializeField] private UILabel Label_Cost;
	[SerializeField] private Transform Sprite_Arrow;

	[SerializeField] private float angleClosed;
	[SerializeField] private float angleExpanded;
	[SerializeField] private GameObject rootExpanded;
	[SerializeField] private FlexibleList2D uiExpandedList;

	private Info_SummonTraining.Master_RewardCostList _masterRewardCostListRef;
	private bool _isExpanded;
	
	private List<UI_UsedCostDescLine> _lstCostDescLine = new List<UI_UsedCostDescLine>();

	protected override void OnDestroy()
	{
		Label_Cost = null;
		Sprite_Arrow = null;
		rootExpanded = null;
		uiExpandedList = null;
		Util.ListDeleteAll(ref _lstCostDescLine);

		_masterRewardCostListRef = null;
		base.OnDestroy();
	}

	public void Init()
	{
		setExpanded(false);
	}

	public void SetMasterRewardCostList(Info_SummonTraining.Master_RewardCostList masterCostList)
	{
		// A list whose tier count differs from the number of lines makes all the lines again, one
		// per tier: the flexible list lays new copies out from the first place, so the old lines
		// go. A line is reused only for a list of the same count, as each Init adds its stars over
		// those it has.
		if (_masterRewardCostListRef != masterCostList)
		{
			_masterRewardCostListRef = masterCostList;
			// FlixibleList Item Count Change
			int itemCount = _masterRewardCostListRef.data.Count;
			if (_lstCostDescLine.Count != itemCount)
			{
				for (int i = 0; i < _lstCostDescLine.Count; ++i)
					Destroy(_lstCostDescLine[i].cachingGO);
				_lstCostDescLine.Clear();
				uiExpandedList.Create(itemCount, this.onCreateExpandedList);
			}
		}

		int activeItemCount = _lstCostDescLine.Count;
		for (int i = 0, cnt = Mathf.Min(activeItemCount, _masterRewardCostListRef.data.Count); i < cnt; ++i)
		{
			_lstCostDescLine[i].Init(_masterRewardCostListRef, i);
		}

		if(activeItemCount > _masterRewardCostListRef.data.Count)
		{
			for(int i = _masterRewardCostListRef.data.Count; i < activeItemCount; ++i)
			{
				_lstCostDescLine[i].SetActive(false);
			}
		}
	}

	void onCreateExpandedList(int i, GameObject go)
	{
		UI_UsedCostDescLine line = go.GetComponent<UI_UsedCostDescLine>();
		_lstCostDescLine.Add(line);
	}

	public void SetForceClose()
	{
		if (_isExpanded)
			setExpanded(false);
	}

	void setExpanded(bool bExpanded)
	{
		// The panel cannot open until a cost list has been set, so the toggle does nothing before
		// then.
		if (_masterRewardCostListRef == null)
			bExpanded = false;

		_isExpanded = bExpanded;
		rootExpanded.SetActive(_isExpanded);

		float fAngleZ = _isExpanded ? angleExpanded : angleClosed;
		var quat = Quaternion.Euler( 0f, 0f, fAngleZ );
		Sprite_Arrow.localRotation = quat;
	}

	public void SetUsedCost(int iCost)
	{
		Label_Cost.text = string.Format("[b]{0}[b]", iCost);
	}
	
	public void ExpandToggle()
	{
		setExpanded(!_isExpanded);
	}

	/// <summary>
	/// Returns true only when the panel was open and has now been closed, so the caller can stop
	/// handling Escape.
	/// </summary>
	public bool ESCCloseEvent()
	{
		bool isExpandedChanged = _isExpanded;

		if (_isExpanded)
			ExpandToggle();

		return isExpandedChanged;
	}
}
