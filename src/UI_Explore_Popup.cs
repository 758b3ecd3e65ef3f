/*
 * Drives a two-step explore setup popup: the player first picks a discover type (gold, exp or
 * stamina tab), then a duration, and the choice is passed on to deck setting. Both steps read and
 * write the registration state held in Info_Explore, so the type chosen in the first step is
 * stored there and read back when the time step opens. Each sub-popup is a serialized
 * Explore_SelectPopBase that shows or hides its own root object, while this component's own active
 * state covers the whole popup. Picking a time closes everything and opens deck setting in the
 * explore-farm mode.
 */
using UnityEngine;
using System;
using SRNet;

public class UI_Explore_Popup : CachingMonoBehaviour
{
	[Serializable]
	public class Explore_SelectPopBase
	{
		/// <summary>
		/// Root object shown or hidden by SetActive; Destroy only drops the reference and does not
		/// destroy the object.
		/// </summary>
		[SerializeField] GameObject root = null;
		public void SetActive(bool bActive)
		{
			root.SetActive(bActive);
		}

		public virtual void Destroy()
		{
			root = null;
		}
	}

	public enum EDISCOVER_TYPE : byte
	{
		EGOLD = 0,
		EEXP,
		ESTAMINA,
		END
	}

	[Serializable]
	public class Explore_SelectTypePop : Explore_SelectPopBase
	{
		[Serializable]
		public class DISCOVER_TAB
		{
			[SerializeField] UIWidget wd_Tab = null;
			[SerializeField] UIButton button = null;

			public void Destroy()
			{
				button = null;
				wd_Tab = null;
			}

			public void SetEnabled(bool bEnable)
			{
				// Disabled tabs are drawn at half alpha and stop taking clicks; clearing
				// tweenTarget leaves the button with no target to tween.
				wd_Tab.alpha = bEnable ? 1f : 0.5f;
				button.enabled = bEnable;
				button.tweenTarget = null;
			}
		}

		/// <summary>
		/// One tab per discover type, indexed by EDISCOVER_TYPE value; END sizes the array at
		/// three.
		/// </summary>
		[SerializeField] DISCOVER_TAB[] _discoverTabs = new DISCOVER_TAB[(int)EDISCOVER_TYPE.END];

		public override void Destroy()
		{
			for (int i = 0; i < _discoverTabs.Length; ++i)
			{
				_discoverTabs[i].Destroy();
			}
			_discoverTabs = null;

			base.Destroy();
		}

		public void Open(bool bEnableStamina, bool bEnableOther)
		{
			SetActive(true);

			// The stamina tab follows its own flag; every tab before it (gold at 0, exp at 1)
			// follows bEnableOther.
			int idxStaminaTab = (int)EDISCOVER_TYPE.ESTAMINA;
			_discoverTabs[idxStaminaTab].SetEnabled(bEnableStamina);
			for (int i = 0; i < idxStaminaTab; ++i)
			{
				_discoverTabs[i].SetEnabled(bEnableOther);
			}
		}
	}

	[Serializable]
	public class Explore_SelectTimePop : Explore_SelectPopBase
	{
		[SerializeField] UILabel Label_Title = null;
		/// <summary>
		/// Three time images, filled from the type's path prefix plus the slot index.
		/// </summary>
		[SerializeField] UITexture[] Tex_Time = new UITexture[3];

		public override void Destroy()
		{
			Label_Title = null;
			Tex_Time = null;

			base.Destroy();
		}

		public void Open(EDISCOVER_TYPE typeDiscover)
		{
			SetActive(true);

			string strTimeImgPath = string.Empty;
			switch (typeDiscover)
			{
				case EDISCOVER_TYPE.EGOLD:
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Explore25");
					strTimeImgPath = "Icon/Explore/mine_time_";
					break;
				case EDISCOVER_TYPE.EEXP:
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Explore26");
					strTimeImgPath = "Icon/Explore/alchemy_time_";
					break;

				case EDISCOVER_TYPE.ESTAMINA:
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Explore27");
					strTimeImgPath = "Icon/Explore/spa_time_";
					break;

				default:
					Label_Title.text = string.Empty;
					break;
			}

			for (int i = 0, iCnt = Tex_Time.Length; i < iCnt; ++i)
			{
				// For example, gold fills the three textures from 'Icon/Explore/mine_time_0',
				// 'mine_time_1' and 'mine_time_2'.
				Tex_Time[i].mainTexture = SR_Global.Resource_Load_Texture2D(string.Format("{0}{1}", strTimeImgPath, i));
			}
		}
	}

	[SerializeField] Explore_SelectTypePop Explore_SelectType = new Explore_SelectTypePop();
	[SerializeField] Explore_SelectTimePop Explore_SelectTime = new Explore_SelectTimePop();

	protected override void OnDestroy()
	{
		Explore_SelectTime.Destroy();
		Explore_SelectTime = null;

		Explore_SelectType.Destroy();
		Explore_SelectType = null;

		base.OnDestroy();
	}

	public void CloseExplorePopup()
	{
		Explore_SelectType.SetActive(false);
		Explore_SelectTime.SetActive(false);

		SetActive(false);
	}

	#region SelectTypePop : 탐색 타입 선택
	public void OpenSelectTypePop()
	{
		Info_Explore Info_Explore = MonoSingleton<Info_Manager>.instance.Explore;

		// Stamina can only be offered when the VIP info allows at least five caves.
		bool isVipLevelEnough = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt >= 5;
		bool isEnabledOthers = true;
		bool isEnabledStamina = isVipLevelEnough;

		// With registration slot 4, only stamina may be enabled, and only with enough VIP; any
		// other slot enables gold and exp and disables stamina.
		if(Info_Explore.GetRegDiscoverSlot() == 4)
		{
			isEnabledOthers = false;
		}
		else
		{
			isEnabledOthers = true;
			isEnabledStamina = false;
		}

		Explore_SelectType.Open(isEnabledStamina, isEnabledOthers);

		// The time step is hidden so that reopening always starts at type selection.
		Explore_SelectTime.SetActive(false);
		SetActive(true);
	}

	public void OnClickSelectTypeTab0()		// Gold
	{
		onClickSelectTypeTab(SRNet.EFARM_TYPE.GOLD);
	}

	public void OnClickSelectTypeTab1()		// Exp
	{
		onClickSelectTypeTab(SRNet.EFARM_TYPE.EXP);
	}

	public void OnClickSelectTypeTab2()		// Stamina
	{
		Info_Explore info_Explore = MonoSingleton<Info_Manager>.instance.Explore;
		// Repeats the gating from OpenSelectTypePop: slot 4 and enough VIP caves are both
		// required, otherwise the 'Explore29' toast shows instead of a selection.
		bool enableCheck = info_Explore.GetRegDiscoverSlot() == 4
			&& MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt >= 5;

		if(!enableCheck)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Explore29", 0.5f);
		}
		else
		{
			onClickSelectTypeTab(SRNet.EFARM_TYPE.STAMINA);
		}
	}

	void onClickSelectTypeTab(SRNet.EFARM_TYPE farmType)
	{
		// Slot 4 takes stamina only, so other tab clicks are ignored there.
		if (farmType != SRNet.EFARM_TYPE.STAMINA && MonoSingleton<Info_Manager>.instance.Explore.GetRegDiscoverSlot() == 4)
			return;
		// The choice is stored in Info_Explore, where OpenSelectTimePop reads it back.
		MonoSingleton<Info_Manager>.instance.Explore.SetRegDiscoverType((byte)farmType);
		OpenSelectTimePop();
	}
	#endregion



	#region SelectTimePop : 탐색 시간 선택
	public void OpenSelectTimePop()
	{
		Explore_SelectType.SetActive(false);

		Info_Explore info_Explore = MonoSingleton<Info_Manager>.instance.Explore;
		// The byte stored from an EFARM_TYPE is read back as EDISCOVER_TYPE, so the numeric values
		// of the two enums have to match for the right title and images.
		EDISCOVER_TYPE farmType = (EDISCOVER_TYPE)info_Explore.GetRegDiscoverType();

		Explore_SelectTime.Open(farmType);
		SetActive(true);
	}

	public void OnClickSelectTimeTab0()		// "1Hour"
	{
		onClickSelectTime(SRNet.EFARM_TIME.HOUR_1);
	}

	public void OnClickSelectTimeTab1()		// "3Hour"
	{
		onClickSelectTime(SRNet.EFARM_TIME.HOUR_3);
	}

	public void OnClickSelectTimeTab2()		// "10Hour"
	{
		onClickSelectTime(SRNet.EFARM_TIME.HOUR_10);
	}

	void onClickSelectTime(SRNet.EFARM_TIME farmTime)
	{
		Info_Explore Info_Explore = MonoSingleton<Info_Manager>.instance.Explore;
		Info_Explore.SetRegDiscoverTime((byte)farmTime);
		// Time is the last choice, so the modify flag is cleared here before deck setting opens.
		Info_Explore.SetRegExploreModify(false);

		// The popup closes first, then deck setting opens in explore-farm mode.
		CloseExplorePopup();
		const Def.EGAME_MODE_TYPE modeType = Def.EGAME_MODE_TYPE.EXPLORE_FARM;
		const int iParam = 90;
		MonoSingleton<PanelManager>.instance.OpenDeckSetting(modeType, iParam, false);
	}
	#endregion
}
