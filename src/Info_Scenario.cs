/*
 * Loads the scenario table into a dictionary keyed by scenario PID, where each scenario holds
 * numbered steps that pair a dialog template with an in-game condition. Scenario_Player walks one
 * scenario's steps in enumeration order. Each step is registered as an event under its condition,
 * and when that event fires the game pauses and a normal dialog opens. When the step that follows
 * has the same condition, it plays straight away. When the condition changes, the game unpauses
 * and the player waits for that condition's event. Running out of steps, or skipping, clears the
 * scenario, unpauses and closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Info_Scenario : InfoType
{
	#region ### 시나리오 인포 서브클래스 정의 ###
	[System.Serializable]
	public class Scenario_Data
	{
		public readonly int iPID;
		private Dictionary<int, Scenario_Step> dicStep;
		/// <summary>
		/// -1 means not yet computed. With an empty step dictionary it stays -1, so LastStep walks
		/// the steps again on every read.
		/// </summary>
		private int cachingLastStep = -1;
		public Scenario_Data(int pid)
		{
			this.iPID = pid;
			this.dicStep = new Dictionary<int, Scenario_Step>();
		}
		public int LastStep
		{
			get 
			{
				// LastStep is the key the enumerator yields last, which is not necessarily the
				// largest step number.
				if (this.cachingLastStep == -1)
				{
					Dictionary<int, Scenario_Step>.Enumerator itr = dicStep.GetEnumerator();
					while (itr.MoveNext())
						this.cachingLastStep = itr.Current.Key;
				}
				return this.cachingLastStep;
			}
		}
		/// <summary>
		/// Each read returns a new enumerator. Scenario_Player keeps its own copy and advances that
		/// copy.
		/// </summary>
		public Dictionary<int, Scenario_Step>.Enumerator itr_Step
		{
			get 
			{ 
				return this.dicStep.GetEnumerator();
			}
		}
		
		/// <summary>
		/// A duplicate step number is logged and dropped, so the step added first is kept.
		/// </summary>
		public void AddStep(int step, int dialogPID, byte byCondition)
		{
			if (this.dicStep != null)
			{
				Scenario_Step Step = new Scenario_Step(step, dialogPID, byCondition);
				if (this.dicStep.ContainsKey(step) == false)
					this.dicStep.Add(Step.iStep, Step);
				else
					Debug.LogError("Info_Scenario Error : Contained Step!!. scenario_pid " + this.iPID + ", step " + step);
			}
		}
		
		public bool TryGetStep(int iStep, out Scenario_Step step)
		{
			return this.dicStep.TryGetValue(iStep, out step);
		}
		/// <summary>
		/// When the step is missing, dialog is left as the caller passed it and false is returned.
		/// </summary>
		public bool TryGetStepDialog(int iStep, ref Info_Dialog.DialogTemplateData dialog)
		{
			if (this.dicStep.ContainsKey(iStep) == true)
			{
				dialog = this.dicStep[iStep].dialogData;
				return true;
			}
			return false;
		}
		public Info_NavigationData.ECONDITION_INGAME_TYPE GetStepCondition(int iStep)
		{
			if (this.dicStep.ContainsKey(iStep) == true)
			{
				return this.dicStep[iStep].eCondition;
			}
			return Info_NavigationData.ECONDITION_INGAME_TYPE.NONE;
		}
		
		/// <summary>
		/// The neighbour is found by key plus one, not by enumeration order. With steps 0, 1 and 3,
		/// TryGetNextStep(1) returns false.
		/// </summary>
		public bool TryGetNextStep(int iStep, out Scenario_Step step)
		{
			if (this.dicStep.ContainsKey(iStep + 1) == true)
			{
				return this.dicStep.TryGetValue(iStep + 1, out step);
			}
			else
			{
				step = null;
				return false;
			}
		}
		public bool TryGetPrevStep(int iStep, out Scenario_Step step)
		{
			if (this.dicStep.ContainsKey(iStep - 1) == true)
			{
				return this.dicStep.TryGetValue(iStep - 1, out step);
			}
			else
			{
				step = null;
				return false;
			}
		}
	}
	[System.Serializable]
	public class Scenario_Step
	{
		private readonly int iDialogTemplatePID;
		public readonly int iStep;
		public readonly Info_NavigationData.ECONDITION_INGAME_TYPE eCondition;
		private Info_Dialog.DialogTemplateData cachingDialogData;
		public Scenario_Step(int step, int dialogPID, byte byCondition)
		{
			this.iStep = step;
			this.iDialogTemplatePID = dialogPID;
			// The byte is cast unchecked, so a table value with no named member still produces an
			// enum value.
			this.eCondition = (Info_NavigationData.ECONDITION_INGAME_TYPE)byCondition;
		}
		public Info_Dialog.DialogTemplateData dialogData
		{
			get 
			{ 
				// The template is fetched on the first read and cached. If the lookup leaves it
				// null, it is fetched again on the next read.
				if (null == this.cachingDialogData)
					MonoSingleton<Info_Manager>.instance.Dialog.GetDialogTemplateData(this.iDialogTemplatePID, ref this.cachingDialogData);
				
				return this.cachingDialogData;
			}
		}
	}

	public class Scenario_Player
	{
		private Scenario_Data scenarioData;
		/// <summary>
		/// ScenarioEvent reads the step being played from Current, so this enumerator must not
		/// advance between registering an event and that event firing.
		/// </summary>
		private Dictionary<int, Scenario_Step>.Enumerator itr_Step;

		public Scenario_Player() {}

		public void Dispose()
		{
			this.scenarioData = null;
		}

		public bool CheckScenario(Info_Map.Master_Stage stage)
		{
			// A stage that is already cleared never replays its scenario, and a scenario PID of 0
			// means the stage has none.
			if (MonoSingleton<Info_Manager>.instance.Map.IsClearStage(stage.GameMode, stage.iPID) == true)
				return false;

			return stage.iScenario_PID != 0 && MonoSingleton<Info_Manager>.instance.Scenario.ExistScenario(stage.iScenario_PID);
		}

		public void SetScenario(int iScenarioPID)
		{
			if (MonoSingleton<Info_Manager>.instance.Scenario.TryGetScenarioData(iScenarioPID, out this.scenarioData) == false)
				return;

			// The enumerator must be taken before AddScenarioEvent, because that call advances it
			// to the first step.
			this.itr_Step = this.scenarioData.itr_Step;
			this.AddScenarioEvent();
		}

		public void SkipScenario()
		{
			this.scenarioData = null;
			MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();
			MonoSingleton<DialogManager>.instance.CloseDialog();
		}

		private EventSysManager.EventData MakeScenarioEvent(Scenario_Step step)
		{
			EventSysManager.EventData eventData = new EventSysManager.EventData(this.ScenarioEvent);
			return eventData;
		}

		private void ScenarioEvent(EventSysManager.EventData eventData)
		{
			MonoSingleton<DialogManager>.instance.CloseDialog();
			Debug.Log("Scenario Log : On scenario " + this.itr_Step.Current.Key + ", condition " + this.itr_Step.Current.Value.eCondition);
			MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OnPause();

			Info_Dialog.DialogTemplateData dialog = this.itr_Step.Current.Value.dialogData;
			if (dialog._type == Info_Dialog.EDIALOG_TYPE.NORMAL)
			{
				// The close callback decides how to continue. If the next step's condition
				// differs, the game unpauses and the dialog closes before AddScenarioEvent
				// registers that step. If the condition is the same, AddScenarioEvent plays the
				// next step at once.
				MonoSingleton<DialogManager>.instance.OpenNormalDialog(dialog, () =>
				{
					Scenario_Step nextStep = null;
					// scenarioData is null after SkipScenario or after the last step has run.
					if (this.scenarioData != null)
					{
						if (this.scenarioData.TryGetNextStep(this.itr_Step.Current.Value.iStep, out nextStep) == true)
						{
							if (nextStep.eCondition != this.itr_Step.Current.Value.eCondition)
							{
								MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();
								MonoSingleton<DialogManager>.instance.CloseDialog();
							}
						}
					}
					this.AddScenarioEvent();
				}, this.SkipScenario);
			}
			else
			{
				Debug.LogError("Scenario Play Error : 현재 시나리오는 NORMAL타입의 다이얼로그만 사용합니다.");
			}
		}

		private void AddScenarioEvent()
		{
			if (this.itr_Step.MoveNext() == true)
			{
				Scenario_Step step = this.itr_Step.Current.Value;
				// Step 0 never checks a previous step, so it is always registered as an event.
				if (step.iStep != 0)
				{
					Scenario_Step prevStep = null;
					this.scenarioData.TryGetPrevStep(step.iStep, out prevStep);
					// For steps 0 (A), 1 (A) and 2 (B): step 0 waits for A; closing it moves to
					// step 1, which matches step 0 and plays at once; closing step 1 unpauses, and
					// step 2 is registered under B.
					if (prevStep != null && prevStep.eCondition == step.eCondition)
					{
						this.ScenarioEvent(null);
						return;
					}
				}
				Debug.Log("Scenario Log : Add scenario Event " + this.itr_Step.Current.Key + ", condition " + this.itr_Step.Current.Value.eCondition);
				// The condition value, cast to byte, is the key the event system uses to fire this
				// event.
				MonoSingleton<EventSysManager>.instance.inGameEvent.AddEventData((byte)step.eCondition, this.MakeScenarioEvent(step));
			}
			else
			{
				// No steps remain, so playback ends with the same cleanup as a skip.
				this.scenarioData = null;
				MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();
				MonoSingleton<DialogManager>.instance.CloseDialog();
			}
		}
	}
	#endregion

    private const string c_ScenarioTableName = "Scenario_Table";

	private Dictionary<int, Scenario_Data> dicScenarioData;
	
	public Info_Scenario() {}
	public override void Data_Init()
	{
		this.Load_Scenario_Table();		
	}
	
	public override void Data_Release()
	{
		Util.DicDeleteAll(ref this.dicScenarioData);
	}

	private void Load_Scenario_Table()
	{
        string fileName = c_ScenarioTableName;
        this.dicScenarioData = LoadFile<Dictionary<int, Scenario_Data>>(fileName);
		
		Debug.Log("Scenario_Table Load Complete");
	}
	
	public bool TryGetScenarioData(int iPID, out Scenario_Data data)
	{
		// A missing PID is logged, and data comes back null.
		if (this.dicScenarioData.TryGetValue(iPID, out data) == false)
		{
			Debug.LogError("Info_Scenario Error : Failed get scenario data. pid " + iPID);
			return false;
		}
		return true;
	}
	public bool ExistScenario(int iScenrioPID)
	{
		return this.dicScenarioData.ContainsKey(iScenrioPID);
	}
}
