/*
 * Drives one equipment slot in a unit info panel. It shows an item icon, enhance stars and an
 * overlay for the slot's equip state, and runs an "absorb" effect that tweens a copy of the icon
 * from the slot toward a target. The parent list calls Init once with the panel and slot index,
 * then calls SetItem whenever the data changes. SetItem also hides and rewinds any absorb effect
 * that is running. For the effect, SetReadyAbsorbEfx copies the slot's current textures,
 * PlayAbsorbEfx starts the tweens, and OnAbsorbEfxPlayDone hides the effect and reports this
 * slot's index back to the panel.
 */
using UnityEngine;

public class UI_Unit_BaseInfo_EquipSlot : CachingMonoBehaviour
{
	/// <summary>
	/// This is a struct field, so its methods act on the stored value in place; Clear on OnDestroy
	/// nulls these stored references, and SetReadyAbsorbEfx passes the field by ref.
	/// </summary>
	[SerializeField] ItemSlotData _itemSlot;
	[SerializeField] EfxAbsorbData _efxAbsorb;

    UI_Unit_BaseInfo _uiUnitBaseInfo;
    int _idxSlot;

    /// <summary>
    /// A value of 0 or below marks an empty slot (see SetItem); it is also the PID that
    /// IsEquipItemEnhance and OnClickEquipSlot use.
    /// </summary>
    int _iItemPID = 0;
    /// <summary>
    /// Stays UNKNOWN until the first SetItem, so CheckEquipOn returns false before then.
    /// </summary>
    PlayerSlotArtifactInfo.EEQUIP_STATE _eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

	#region MonoBehaviour
	void Awake()
	{
		// Requires Dev_Label_PID to be assigned in the inspector; its object is hidden as soon as
		// the slot wakes.
		_itemSlot.Init();
	}

	protected override void OnDestroy()
	{
        _itemSlot.Clear();
        _efxAbsorb.Clear();
		base.OnDestroy();
	}
	#endregion MonoBehaviour

	#region Public
    public void Init(UI_Unit_BaseInfo uiBaseInfo, int i)
    {
        _uiUnitBaseInfo = uiBaseInfo;
        _idxSlot = i;
        // The slot index sets the absorb stagger delay. The slot's world position is read now as
        // the tween start, so if the slot moves after Init, the effect still starts from the old
        // spot.
        _efxAbsorb.Init(_idxSlot, cachingTR);
    }
    
	public void SetItem(int itemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState, int enhancePoints, Shader grayShder)
	{
		_iItemPID = itemPID;
		_eEquipState = equipState;

        // A positive PID draws the icon and stars. Zero or a negative PID clears both textures and
        // hides the stars. Both branches still apply the state overlay.
        if (0 < _iItemPID)
        {
            IconUtil.SetItemIcon(_itemSlot.Tex_Item, _itemSlot.Tex_Frame, _iItemPID);
            _itemSlot.goEnhance.SetItemEnhance(_iItemPID, enhancePoints);
            _itemSlot.SetStateObject(equipState, _idxSlot, grayShder);
        }
        else
        {
            _itemSlot.Tex_Item.mainTexture = null;
            _itemSlot.Tex_Frame.mainTexture = null;
            _itemSlot.goEnhance.SetActive(false);
            _itemSlot.SetStateObject(equipState, _idxSlot, grayShder);
        }

		// Refreshing a slot cancels any absorb animation and rewinds it, so the next play starts
		// from the beginning.
		HideAbsorbEfx();
	}
	public bool CheckEquipOn()
	{
		return _eEquipState == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON;
	}
	public void PlayPutOnEffect()
	{
		_itemSlot.PlayPutOnEffect();
	}
	public void HidePutOnEffect()
	{
		_itemSlot.HidePutOnEffect();
	}

    public void SetReadyAbsorbEfx()
    {
	    _efxAbsorb.SetReady(ref _itemSlot);
    }
    public void PlayAbsorbEfx()
    {
	    _efxAbsorb.Play();
    }
    public void HideAbsorbEfx()
	{
		_efxAbsorb.SetHide();
	}

	public PlayerSlotArtifactInfo.EEQUIP_STATE GetEquipStage()
	{
		return _eEquipState;
	}

	/// <summary>
	/// Returns true only if the PID exists in item master data, its rarity is at least Common, and
	/// the slot is EQUIP_ON. An empty slot (PID 0) fails the lookup and returns false.
	/// </summary>
	public bool IsEquipItemEnhance()
	{
		Info_Item.Master_Item item;
		if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(_iItemPID, out item))
		{
			if (item.ItemRarityType >= Def.EITEM_RARITY.Common &&
				_eEquipState == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON)
			{
				return true;
			}
		}
		return false;
	}
	#endregion // Public

	#region Private
	/// <summary>
	/// Hides the effect before asking the panel to play ITEM_ABSORB for this slot's index.
	/// </summary>
	public void OnAbsorbEfxPlayDone()
	{
		_efxAbsorb.SetHide();
		_uiUnitBaseInfo.PlayEffect(UI_Unit_BaseInfo.EUNIT_PANEL_EFFECT.ITEM_ABSORB, _idxSlot);
	}

	public void OnClickEquipSlot()
	{
		_uiUnitBaseInfo.OnClickEquipSlot(_idxSlot, _iItemPID, _eEquipState);
	}
	#endregion Private

	[System.Serializable]
	public struct ItemSlotData
    {
		public UITexture Tex_Item;
		public UITexture Tex_Frame;
		public UIEvolutionStars goEnhance;

        public GameObject goState;
        public UISprite Sprite_State;
        public UISprite Sprite_StateImage;
        public UILabel Label_State;
        public UILabel Dev_Label_PID;

		// 장착 이펙트
		public GameObject efxPutOn;

		public void Init()
		{
			Dev_Label_PID.cachedGameObject.SetActive(false);
		}
		public void Clear()
		{
			#region Object
			Tex_Item				= null;
			Tex_Frame				= null;
			goEnhance				= null;
			goState					= null;
			Sprite_State			= null;
			Label_State				= null;
			Dev_Label_PID			= null;
			efxPutOn				= null;
			#endregion //Object
		}
		public void SetShader(Shader shader)
		{
			Tex_Item.shader = shader;
			Tex_Frame.shader = shader;
		}
		public void SetStateActive(bool bActive)
		{
			goState.SetActive(bActive);
		}
		public void SetStateLabelData(Color colorLabel, string strLabelPID)
		{
			Label_State.color = colorLabel;
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_State, strLabelPID);
		}

		public void SetStateSpriteData(Color32 colorState, string spriteState, string spriteCrossName)
		{
			Sprite_StateImage.color = colorState;
			Sprite_StateImage.spriteName = spriteState;
			Sprite_State.spriteName = spriteCrossName;
		}

		/// <summary>
		/// EQUIP_ON removes the gray shader and hides the overlay. Every other state grays the icon
		/// and shows the overlay. NOT_HAVE, UNKNOWN and any unlisted value fall through to the
		/// default look.
		/// </summary>
		public void SetStateObject(PlayerSlotArtifactInfo.EEQUIP_STATE equipState, int _iIndex, Shader _grayShader)
		{
			switch (equipState)
			{
				// 착용 중
				case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
					{
						SetShader(null);
						SetStateActive(false);
						break;
					}
				case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
					{
						SetShader(_grayShader);
						SetStateActive(true);

						SetStateLabelData(Color.green, "Unit13");
						SetStateSpriteData(Color.white, "piece_common_sloteffect_01"
							, "piece_common_equipmentslotable_03");
						break;
					}
				case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
					{
						SetShader(_grayShader);
						SetStateActive(true);

						SetStateLabelData(Color.green, "Unit14");
						SetStateSpriteData(Color.white, "piece_common_sloteffect_01"
							, "piece_common_equipmentslotable_03");
						break;
					}

				case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL:
					{
						SetShader(_grayShader);
						SetStateActive(true);

						SetStateLabelData(Color.red, "Unit15");
						SetStateSpriteData(Color.white, "none",
							"piece_common_equipmentslotable_01");
						break;
					}
				case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL:
					{
						SetShader(_grayShader);
						SetStateActive(true);

						SetStateLabelData(Color.red, "Unit15");
						SetStateSpriteData(Color.white, "none",
							"piece_common_equipmentslotable_01");
						break;
					}

				case PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE:
				default:
					{
						SetShader(_grayShader);
						// A dark tint at alpha 160 of 255 dims the slot, and the label is given an
						// empty key.
						SetStateSpriteData(new Color32(15, 11, 11, 160), "Alpha",
							"none");
						SetStateLabelData(Color.white, "");
						SetStateActive(true);
						break;
					}	
			}
		}

		public void PlayPutOnEffect()
		{
			efxPutOn.SetActive(true);
		}
		public void HidePutOnEffect()
		{
			efxPutOn.SetActive(false);
		}
    }

    [System.Serializable]
    public struct EfxAbsorbData
    {
	    [SerializeField] GameObject goEfxAbsorb;
	    [SerializeField] Transform efxAbsorbTarget;
	    [SerializeField] UITexture Tex_Item;
	    [SerializeField] UITexture Tex_Frame;
	    [SerializeField] TweenPosition tw_Position;
	    [SerializeField] TweenScale tw_Scale;
        

        /// <summary>
        /// Each slot waits its index times 0.1 s. For example, slot 0 starts at once and slot 3
        /// waits 0.3 s.
        /// </summary>
        public void Init(int i, Transform trSlot)
        {
            //슬롯 별로 이펙트가 불려질 순서
            const float k_IntervalAbsorbEfx = 0.1f;
	        var delayTime = i * k_IntervalAbsorbEfx;
	        tw_Scale.delay = delayTime;
            tw_Position.delay = delayTime;

            //FROM TO 위치 설정
            tw_Position.worldSpace = true;
            // from and to are world positions taken from transforms, which is why worldSpace is
            // set first.
            tw_Position.from = trSlot.position;
            tw_Position.to = efxAbsorbTarget.position;

            // Init leaves the effect hidden with both tweens at their start values.
            SetHide();
        }

        public void Clear()
        {
            tw_Position = null;
            tw_Scale = null;
            Tex_Item = null;
            Tex_Frame = null;
            goEfxAbsorb = null;
        }

        public void SetReady(ref ItemSlotData itemSlot)
        {
            //텍스쳐 연결
            Tex_Frame.mainTexture = itemSlot.Tex_Frame.mainTexture;
            Tex_Item.mainTexture = itemSlot.Tex_Item.mainTexture;
        }

        public void Play()
        {
            // SetHide rewound the tweens earlier, so PlayForward runs from the slot toward the
            // target.
            goEfxAbsorb.SetActive(true);
            tw_Position.PlayForward();
            tw_Scale.PlayForward();
        }

        public void SetHide()
        {
            goEfxAbsorb.SetActive(false);
            // Rewinding here lets the next Play run the whole motion again.
            tw_Position.ResetToBeginning();
            tw_Scale.ResetToBeginning();
        }
    }
}
