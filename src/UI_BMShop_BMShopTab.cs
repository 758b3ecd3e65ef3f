/*
 * Serialized tab entry that links a toggle to its shop type. Its parent object's active state
 * decides whether SetBMShop treats the tab as available, and its optional event object is shown or
 * hidden by SetEventAlarm.
 */
using UnityEngine;
using SRNet;

public partial class UI_BMShop : PanelBase, IScrollCellDataLinker
{
	[System.Serializable]
	class BMShopTab
	{
		[SerializeField]UIToggle toggle;
		[SerializeField]ESHOP_TYPE shopType;
		[SerializeField]GameObject parentGO;
		[SerializeField]public GameObject eventGO;

		public ESHOP_TYPE mShopType
		{
			get
			{
				return shopType;
			}
		}
		public bool bState
		{
			get
			{
				return toggle.value;
			}
		}
		public void Dispose()
		{
			toggle = null;
			parentGO = null;
			eventGO = null;
		}

		public void SetToggle(bool bOnOff)
		{
			toggle.value = bOnOff;
		}
		public bool SameToggle(UIToggle item)
		{
			return toggle == item;
		}

		public bool bActive
		{
			get
			{
				return parentGO.activeSelf;
			}
		}
	}
}
