/*
 * Builds and drives a character's scene sprite. It is a chain of transforms under the owner: a
 * shake node, then a vertical-position node, then a scale node, with the sprite data pack parented
 * under the scale node. Scale changes funnel through OnCharScaleChanged, which rescales the
 * radius, HUD height, collider, effect anchors, HUD and shadow from one product of initial and
 * real-time scale. Each late update recomputes the local boundary, collider and anchor positions
 * before the base update, and damage hit tests rebuild world circles from that boundary. The
 * active data pack can be swapped between the character's own pack and a variation pack,
 * reapplying listener, colours and scale on each swap.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteCharScene : SpriteChar
{
   /// <summary>
   /// Owner seen as ICharObj; supplies the transform for the HUD and ground anchors, and receives
   /// dead-motion notifications.
   /// </summary>
   private ICharObj _charObj = null;
   /// <summary>
   /// Local top, center and bottom offsets at the current char scale, refreshed by
   /// UpdateBoundaryCircle2D; the collider, HUD anchors and damage circles all read this copy.
   /// </summary>
   private LOCAL_BOUNDARY_INFO _localBoundaryInfo;
   /// <summary>
   /// World-space damage circles that the data pack rebuilds on each hit test; an empty list sends
   /// the hit tests to their fallback. Created in InitHierarchy and set to null in OnDestroy.
   /// </summary>
   private List<RealtimeCircle2D> _damageCircles = null;

   /// <summary>
   /// Order matters here: the controllers must exist before CreateSpriteInst, because InitBase
   /// leads to OnInitBase, which reads _ctrlPosY and _charObj.
   /// </summary>
   protected void InitHierarchy(ICharObj charObj, ICharAniCtrl charAniCtrl, int iPID)
   {
      _charObj = charObj;
      _charAniCtrl = charAniCtrl;

      _damageCircles = new List<RealtimeCircle2D>();

      // The shake node is this game object, the position node sits under this transform, and the
      // scale node sits under the position node, so the sprite below inherits shake, vertical
      // offset and scale in that order.
      _ctrlShakeX = SpriteCtrlShake.Create(this.cachingGO);
      _ctrlPosY = SpriteCtrlPos.Create(charObj, this, this.cachingTR);
      _ctrlScale = SpriteCtrlScale.Create(_ctrlPosY.cachingTR);

      CreateSpriteInst(_charObj, iPID, _ctrlScale.cachingTR);

      // Whatever pack InitBase left in _spriteDataPack becomes the character's own pack, which
      // ChangeToVariation later restores.
      _charDataPack = _spriteDataPack;
      _variationDataPack = null;
   }

   protected virtual void CreateSpriteInst(ICharObj charObj, int iPID, Transform trParent)
   {
      // If the manager returns no pack, InitBase is skipped and OnInitBase never runs, so radius
      // and HUD height keep their field defaults of 50 and 190.
      SpriteDataPack sdp = SpriteDataPackMgr.Get(iPID, trParent);

      if (sdp != null)
      {
         InitBase(iPID, sdp);
      }
   }

   protected override void OnInitBase()
   {
      // Runs from InitBase once the pack is known. It caches the pack's radius, HUD height and
      // ground flag, then builds the effect anchors.
      _spriteRadius = _spriteDataPack.spriteRadius;
      _fixedHudPosY = _spriteDataPack.spriteInfo.GetHudFixedPosY(out _fixedHudOffsetY);
      _isFixedInTheGround = _spriteDataPack.isFixedInTheGround;

      Transform trPos = _ctrlPosY.cachingTR;
      // The top, center and bottom anchors hang under the position node so they follow vertical
      // motion; the HUD target and ground anchors hang under the character object, and the HUD
      // target starts at fixed height plus offset.
      _effectRoots.Init(trPos, _charObj.trCharObj, _fixedHudPosY + _fixedHudOffsetY);

      // The boundary is refreshed before OnCharScaleChanged because HUD_RecalcPosition, reached
      // through it, positions anchors from _localBoundaryInfo.
      UpdateBoundaryCircle2D();
      OnCharScaleChanged();
   }

   protected override void OnDestroy()
   {
      // The HUD set goes back to HudMgr first; the variation pack goes back to CharEffectInstMgr,
      // while the own pack reference is only dropped.
      HUD_Destroy();

      if (_damageCircles != null)
      {
         _damageCircles.Clear();
         _damageCircles = null;
      }

      _charDataPack = null;

      if (_variationDataPack != null)
      {
         CharEffectInstMgr.Sheep_Return(_variationDataPack);
         _variationDataPack = null;
      }

      _ctrlPosY = null;
      _ctrlShakeX = null;
      _ctrlScale = null;
      _colSphere = null;

      _shadow = null;

      _hudSet = null;

      // Only the anchor references are cleared here.
      _effectRoots.Clear();

      base.OnDestroy();
   }

   //--------------------------------------------------Shake[s]
   public void ShakeByState(float x, float time)
   {
      // Each shake wrapper forwards only while the shake controller exists, so after OnDestroy
      // these calls do nothing.
      if (_ctrlShakeX != null)
      {
         _ctrlShakeX.ShakeByState(x, time);
      }
   }
   public void ShakeByTriggerEvent(float x, float time)
   {
      if (_ctrlShakeX != null)
      {
         _ctrlShakeX.ShakeByTriggerEvent(x, time);
      }
   }
   public void ShakeSetPause(bool bPause)
   {
      if (_ctrlShakeX != null)
      {
         _ctrlShakeX.ShakeSetPause(bPause);
      }
   }
   public void ShakeCancelByState()
   {
      if (_ctrlShakeX != null)
      {
         _ctrlShakeX.ShakeCancelByState();
      }
   }
   public void ShakeCancelByTriggerEvent()
   {
      if (_ctrlShakeX != null)
      {
         _ctrlShakeX.ShakeCancelByTriggerEvent();
      }
   }
   //--------------------------------------------------Shake[e]

   //--------------------------------------------------HUD[s]
   public void HUD_Create(Char ownerChar)
   {
      // An existing set is reused and HudMgr is asked only when none is held. HP bar visibility
      // follows _bHideHudHP, which CreateHudAndShadow sets before calling here.
      if (_hudSet == null)
      {
         _hudSet = HudMgr.GetHudSet(ownerChar);
      }
      if(_hudSet != null)
      {
         _hudSet.ShowHpBar(!_bHideHudHP);
      }
   }

   public void HUD_Destroy()
   {
      // Returns the set to HudMgr and drops the reference, so a second call does nothing; OnDead
      // instead drops it without returning it.
      if(_hudSet != null)
      {
         HudMgr.UngetHudSet(_hudSet);
         _hudSet = null;
      }
   }

   private void HUD_RecalcPosition()
   {
      // Anchor positions come from the cached local boundary. When the sprite faces left
      // (_dirScaleX below zero), the x values are mirrored: topX 12 becomes -12.
      Vector3 top;
      top.x = _localBoundaryInfo.topX;
      top.y = _localBoundaryInfo.topY;
      top.z = 0.0f;

      Vector3 cen;
      cen.x = _localBoundaryInfo.centerX;
      cen.y = _localBoundaryInfo.centerY;
      cen.z = 0.0f;

      float bot = _localBoundaryInfo.bottomY;

      if (_dirScaleX < 0.0f)
      {
         top.x = -top.x;
         cen.x = -cen.x;
      }

      // SetLocalPositionY also zeroes x and z, so the HUD target stays horizontally centred
      // whatever the facing.
      _effectRoots.hudTarget.SetLocalPositionY(_fixedHudPosScaledY);

      _effectRoots.top.SetLocalPosition(ref top);

      _effectRoots.center.SetLocalPosition(ref cen);

      // Effect_Bottom 은 아래고정. CharScale 영향 안받음.
      _effectRoots.bottom.SetLocalPosition(cen.x, bot);
   }

   private void HUD_OnScaleChanged(float scaleTotal)
   {
      // scaleTotal is not read; the recalculation uses fields OnCharScaleChanged has already
      // updated.
      HUD_RecalcPosition();
   }

   public void HUD_SetBattleCryTarget(Info_Skill.Master_Skill skillData = null, int nSkillType = 0)
   {
      if(_hudSet != null)
      {
         _hudSet.SetBattleCryTarget(skillData, nSkillType);
      }
   }
   public bool HUD_IsBattleCryTarget()
   {
            // False whenever no HUD set is held.
            return _hudSet != null && _hudSet.IsBattleCryTarget();
   }
   public void HUD_SetShow(bool bShow)
   {
      if(_hudSet != null)
      {
         _hudSet.SetActive(bShow);
      }
   }
   public void HUD_SetHPRatio(float ratio)
   {
      if(_hudSet != null)
      {
         _hudSet.SetHPRatio(ratio);
      }
   }
   public void HUD_HideSheild()
   {
      if(_hudSet != null)
      {
         _hudSet.HideSheild();
      }
   }
   public void HUD_SetSheildValue(float ratio)
   {
      if(_hudSet != null)
      {
         _hudSet.SetSheildValue(ratio);
      }
   }
   public void HUD_ShowBossMark()
   {
      // The boss mark is suppressed while the HP HUD is hidden.
      if(_hudSet != null && _bHideHudHP == false)
      {
         HudMgr.ShowBossMark(_hudSet);
      }
   }
   public void HUD_SetDebugText(string str)
   {
      if(_hudSet != null)
      {
         _hudSet.SetDebugText(str);
      }
   }
   public void HUD_SetDamage(float iHP, bool bCritical)
   {
      // The sign picks the text: positive shows a rounded recovery, negative shows the negated
      // value rounded (-12.6 shows 13), and exactly zero shows nothing. Mathf.RoundToInt rounds
      // halves to even, so -2.5 shows 2.
      if(iHP > 0.0f) // hp회복
      {
         if(_hudSet != null)
         {
            _hudSet.SetRecoveryHPText(Mathf.RoundToInt(iHP));
         }
      }
      else if(iHP < 0.0f) // hp감소
      {
         if(_hudSet != null)
         {
            _hudSet.SetDamageText(Mathf.RoundToInt(-iHP), bCritical);
         }
      }
   }
   public void HUD_AddDamage(int iDamage)
   {
      // The damage is passed negated, so 30 is sent as -30; HUD_DelDamage does the same.
      if(_hudSet != null)
      {
         _hudSet.AddDamageText(-iDamage);
      }
   }
   public void HUD_DelDamage(int iDamage)
   {
      if(_hudSet != null)
      {
         _hudSet.DelDamageText(-iDamage);
      }
   }
   public void HUD_SetHealText(int iHP)
   {
      if(_hudSet != null)
      {
         _hudSet.SetHealText(iHP);
      }
   }
   public void HUD_SetVariationMP(int iMP)
   {
      if(_hudSet != null)
      {
         _hudSet.SetVariationMPText(iMP);
      }
   }
   public void HUD_SetMissText(string text, bool bPlayer = true)
   {
      if (_hudSet != null)
      {
         _hudSet.SetMissText(text, bPlayer);
      }
   }
   public void HUD_SetVariationState(string text, bool bBuff)
   {
      if(_hudSet != null)
      {
         _hudSet.SetVariationStateText(text, bBuff);
      }
   }
   public void HUD_SetBattleEndRewardText(int ivalue, bool bPlayer)
   {
      if (_hudSet != null)
      {
         _hudSet.SetBattleEndText(ivalue, bPlayer);
      }
   }
   public void HUD_SetGoldText(int ivalue)
   {
      if (_hudSet != null)
      {
         _hudSet.SetGoldText(ivalue);
      }
   }
   public void HUD_Set_AbilitySkillText(string idString)
   {
      if (_hudSet != null)
      {
         _hudSet.SetAbilitySkillText(idString);
      }
   }
   public void HUD_SkillTooltip(int skillPID)
   {
      if(_hudSet != null)
      {
         _hudSet.ShowSkillTooltip(skillPID);
      }
   }
   //--------------------------------------------------HUD[e]

   public bool DamageHitTest(ref Vector3 pos, float radius)
   {
      bool bResult = false;

      // Circles are rebuilt from the current char scale, transform and boundary before testing, so
      // the result reflects the present pose.
      UpdateDamageCircle();

      int iCount = _damageCircles.Count;

      // The first circle that reports a hit ends the search.
      if (iCount > 0)
      {
         for (int i = 0; i < iCount; i++)
         {
            if (_damageCircles[i].DamageHitTest(ref pos, radius))
            {
               bResult = true;
               break;
            }
         }
      }
      // fallback 처리 : _boundaryCirlce2DList 번들이 없거나 AssetBundle_CommonBoundaryCircle2D 번들에 CharPID 에 해당하는 데이터가 Excel 과 맞지 않는경우
      else
      {
         // Fallback measures straight distance from the sprite root. The bound is inclusive: root
         // (0,0,0), pos (3,4,0) and radius 5 give distance 5, which is a hit.
         float distance = Vector3.Distance(this.cachingTR.position, pos);
         bResult = distance <= radius;
      }

      return bResult;
   }

   public bool DamageHitTest(ref Rect rt)
   {
      bool bResult = false;

      UpdateDamageCircle();

      if(_damageCircles.Count > 0)
      {
         foreach (RealtimeCircle2D rc in _damageCircles)
         {
            if (rc.DamageHitTest(ref rt))
            {
               bResult = true;
               break;
            }
         }
      }
      else
      {
         // Fallback uses Rect.Contains on the root position, which checks only x and y.
         bResult = rt.Contains(this.cachingTR.position);
      }

      return bResult;
   }

   /// <summary>
   /// Three gates in order: the root must lie in the z range and XY rect, then a circle is picked
   /// along the segment pos0 to pos1, then that circle is tested against the damage circles.
   /// </summary>
   public bool DamageHitTest(ref Vector3 pos0, ref Vector3 pos1, float radius0, float radius1, ref Rect areaRectXY, float areaMinZ, float areaMaxZ)
   {
      // DamageCircle.Z축이 최소~최대범위에 포함되고, DamageCircle.XY 평면이 rect에 포함되는지 체크 (캐릭터의 z축은 캐릭터의 자체 damage circle 이 아닌 head 빌보드의 z축을 내려받아 처리)
      if (IsAreaIn(ref areaRectXY, areaMinZ, areaMaxZ) == false)
      {
         return false;
      }

      Vector3 center;
      float radius;

      if (GetValidDamamgeCircle(ref pos0, ref pos1, radius0, radius1, out center, out radius) == false)
      {
         return false;
      }

      return DamageHitTest(ref center, radius);
   }

   public void ResetDamageCircles()
   {
      // Empties the list but keeps it allocated; it is skipped safely once OnDestroy has nulled
      // it.
      if(_damageCircles != null)
      {
         _damageCircles.Clear();
      }
   }

   bool IsAreaIn(ref Rect areaRectXY, float areaMinZ, float areaMaxZ)
   {
      bool bResult = false;

      // The z range is inclusive at both ends, and only then is the XY rect tested through the
      // rect overload.
      float zpos = this.cachingTR.position.z;

      if (zpos >= areaMinZ && zpos <= areaMaxZ)
      {
         bResult = this.DamageHitTest(ref areaRectXY);
      }

      return bResult;
   }



   /// <summary>
   /// Picks a circle on segment pos0 to pos1 nearest the target. Example: pos0 (0,0,0), pos1
   /// (100,0,0), target (30,40,0), radius0 10, radius1 20. The length is 100 and the target
   /// distance is 50, so the test passes. The dot is 0.6, so the projection is 30 and the ratio
   /// 0.3, giving center (30,0,0) and radius 13.
   /// </summary>
   private bool GetValidDamamgeCircle(ref Vector3 pos0, ref Vector3 pos1, float radius0, float radius1, out Vector3 center, out float radius)
   {
      bool bResult = false;

      center = pos0;

      radius = radius0;

      Vector3 targetPos = this.cachingTR.position;

      Vector3 v0_1 = pos1 - pos0;

      Vector3 v0_t = targetPos - pos0;

      float fMgTotalDistance = v0_1.magnitude;

      float mgTargetDistance = v0_t.magnitude;

      // The gate compares straight distance from pos0, not the projection, so target (90,60,0) at
      // about 108 fails even though it projects to 90.
      if (mgTargetDistance < fMgTotalDistance)
      {
         bResult = true;

         v0_1.Normalize();

         v0_t.Normalize();

         float dot = Vector3.Dot(v0_1, v0_t);

         // A target behind pos0 (dot zero or less) still returns true, but keeps center pos0 and
         // radius0.
         if (dot > 0.0f)
         {
            float hypotenuse = mgTargetDistance * dot;  // 피격캐릭터의 pos0를 중심으로 내려간 두 내적 벡터가 이루는 직각삼각형 외곽선 중 빗변(뭔가 이상하지만 일단 빗변으로 표현함).

            float ratio = hypotenuse / fMgTotalDistance;

            center = pos0 + ((fMgTotalDistance * ratio) * v0_1);

            radius = radius0 + ((radius1 - radius0) * ratio);
         }
      }

      return bResult;
   }

   void UpdateDamageCircle()
   {
      // With no pack the list is left as it was.
      if(_spriteDataPack != null)
      {
         _spriteDataPack.UpdateDamageCircle(this.charScale, this.cachingTR, ref _localBoundaryInfo, ref _damageCircles);
      }
   }

   //------------------------------Define---
   protected struct EFFECT_ROOT
   {
      /// <summary>
      /// These are structs held by value, so Create and Clear change the anchors only because they
      /// are called through the _effectRoots field; a copy in a local would not see them.
      /// </summary>
      public GameObject go;
      public Transform tr;

      public void Create(string strName, Transform trParent, float initPosY = 0.0f)
      {
         this.go = new GameObject(strName);

         this.tr = this.go.transform;

         // Assigning parent keeps the world position, so the local position is set afterwards to
         // make initPosY relative to the parent.
         this.tr.parent = trParent;

         this.tr.localPosition = new Vector3(0.0f, initPosY, 0.0f);
      }

      public void Clear()
      {
         // Drops the references only; this method does not destroy the game object.
         this.go = null;

         this.tr = null;
      }

      public void SetActive(bool bActive)
      {
         if(go != null)
         {
            go.SetActive(bActive);
         }
      }

      public void SetLocalPosition(ref Vector3 pos)
      {
         if(this.tr != null)
         {
            this.tr.localPosition = pos;
         }
      }

      public void SetLocalPosition(float x, float y)
      {
         if (this.tr != null)
         {
            this.tr.localPosition = new Vector3(x, y, 0.0f);
         }
      }

      public void SetLocalPositionY(float y)
      {
         if(this.tr != null)
         {
            // Resets x and z to zero along with setting y.
            this.tr.localPosition = new Vector3(0.0f, y, 0.0f);
         }
      }

      public void SetLocalScale(ref Vector3 scale)
      {
         if(this.tr != null)
         {
            this.tr.localScale = scale;
         }
      }

      public void SetRendererSortingOrder(int sortingOrder)
      {
         if(this.go != null)
         {
            SortingOrderUtil.SetOrder(this.go, sortingOrder);
         }
      }

      public Vector3 GetLocalPostion()
      {
         // A zero vector stands in when the anchor was never created or has been cleared.
         if(this.tr != null)
         {
            return this.tr.localPosition;
         }
         else
         {
            return Vector3.zero;
         }
      }

      public Vector3 GetWorldPostion()
      {
         if (this.tr != null)
         {
            return this.tr.position;
         }
         else
         {
            return Vector3.zero;
         }
      }
   }

   /// <summary>
   /// Five named anchors other systems attach effects and the HUD to; Init must run before the
   /// setters do anything, since each setter checks its transform.
   /// </summary>
   protected struct EFFECT_ROOT_GROUP
   {
      public EFFECT_ROOT hudTarget;
      public EFFECT_ROOT top;
      public EFFECT_ROOT center;
      public EFFECT_ROOT bottom;
      public EFFECT_ROOT ground;

      public void Init(Transform trPos, Transform trChar, float hudFixedPosY)
      {
         // The HUD target and ground anchors go under the character object; the top, center and
         // bottom anchors go under the position node.
         this.hudTarget.Create("HudTarget", trChar, hudFixedPosY);
         this.top.Create("Effect_Top", trPos, 0.0f);
         this.center.Create("Effect_Center", trPos, 0.0f);
         this.bottom.Create("Effect_Bottom", trPos, 0.0f);
         this.ground.Create("Effect_Ground", trChar, 0.0f);
      }

      public void Clear()
      {
         this.hudTarget.Clear();
         this.top.Clear();
         this.center.Clear();
         this.bottom.Clear();
         this.ground.Clear();
      }

      public void SetLocalScale(float scale)
      {
         // All five anchors get the same uniform scale, including the two outside the scale node.
         Vector3 vscale = new Vector3(scale, scale, scale);

         hudTarget.SetLocalScale(ref vscale);
         top.SetLocalScale(ref vscale);
         center.SetLocalScale(ref vscale);
         bottom.SetLocalScale(ref vscale);
         ground.SetLocalScale(ref vscale);
      }
   }

   /// <summary>
   /// Stays 30 until a data pack supplies a collider radius in OnCharScaleChanged.
   /// </summary>
   private float _colliderRadiusScaled = 30.0f;

   /// <summary>
   /// Initial scale; multiplied by the scale controller's real-time scale to give the overall char
   /// scale.
   /// </summary>
   private float _scaleSpriteInit = 1.0f;
   private float _fixedHudPosY = 190f;
   /// <summary>
   /// Fixed HUD height times char scale plus _fixedHudOffsetY; used as the HUD target's local y.
   /// </summary>
   private float _fixedHudPosScaledY = 190f;

   protected float _spriteRadius = 50.0f;
   /// <summary>
   /// Only its sign is read: below zero mirrors anchor x, collider x and attack x.
   /// </summary>
   private float _dirScaleX = 1.0f;
   private float _spriteRadiusScaled = 50.0f;

   /// <summary>
   /// Both colours are cached so ChangeSpriteDataPack can reapply them to whichever pack becomes
   /// current.
   /// </summary>
   private Color _spriteColor = Color.white;
   private Color _additiveColor = Color.clear;
   
   protected SpriteDataPack _charDataPack = null;               // _charDataPack 은 SpriteCharScene 가 소유
   /// <summary>
   /// Held only while in the variation state; returned through CharEffectInstMgr.Sheep_Return on
   /// leaving it, on hand-over and on destroy.
   /// </summary>
   private SpriteDataPackVariation _variationDataPack = null;

   private SpriteCtrlPos _ctrlPosY;
   private SpriteCtrlShake _ctrlShakeX;
   protected SpriteCtrlScale _ctrlScale;

   protected SphereCollider _colSphere = null;

   protected ShadowSimple _shadow = null;

   protected HudSet _hudSet = null;
   private float _fixedHudOffsetY = 0.0f;
   private bool _bHideHudHP = false;
   
   protected EFFECT_ROOT_GROUP _effectRoots;

   /// <summary>
   /// Offsets relative to the position node; top and center carry x and y, while bottom carries y
   /// only, and HUD_RecalcPosition uses center x for the bottom anchor.
   /// </summary>
   public struct LOCAL_BOUNDARY_INFO
   {
      public float topX;
      public float topY;
      public float centerX;
      public float centerY;
      public float bottomY;
   }

   protected bool _isFixedInTheGround = false;

   //------------------------Get~/Set~
   public float spriteRadius
   {
      get { return _spriteRadiusScaled; }
   }

   public bool isFixedInTheGround
   {
      get { return _isFixedInTheGround; }
   }

   public float scaleRealTime
   {
      get { return _ctrlScale.scaleRealTime; }
   }

   public float charScale
   {
      // Read from the position controller, which OnCharScaleChanged passes the product of initial
      // and real-time scale.
      get { return _ctrlPosY.charScale; }
   }

   public GameObject goCtrlPosY
   {
      get { return _ctrlPosY.cachingGO; }
   }
   public GameObject goCtrlScale
   {
      get { return _ctrlScale.cachingGO; }
   }
   public Transform trCtrlScale
   {
      get { return _ctrlScale.cachingTR; }
   }


   /// <summary>
   /// Returns the same transform as trHudTarget.
   /// </summary>
   public Transform trEffectTopHudRoot
   {
      get { return _effectRoots.hudTarget.tr; }
   }
   public Transform trEffectTopRoot
   {
      get { return _effectRoots.top.tr; }
   }
   public Transform trEffectCenterRoot
   {
      get { return _effectRoots.center.tr; }
   }
   public Transform trEffectBottomRoot
   {
      get { return _effectRoots.bottom.tr; }
   }
   public Transform trEffectGroundRoot
   {
      get { return _effectRoots.ground.tr; }
   }
   public Transform trHudTarget
   {
      get { return _effectRoots.hudTarget.tr; }
   }

   public bool isSheepState
   {
      get { return _isSheepState; }
   }

   public override void SetActive(bool bActive)
   {
      // Only the ground anchor is toggled along with the sprite; the HUD target anchor is left as
      // it is.
      base.SetActive(bActive);
      _effectRoots.ground.SetActive(bActive);
   }

   private bool _isSheepState = false;

   private float shadowWidth
   {
      get
      {
         // Diameter of the scaled radius: radius 50 at scale 1.2 gives width 120.
         return _spriteRadiusScaled * 2.0f;
      }
   }

   public SpriteDataPack HandOverSpriteDataPack()
   {
      // Gives the caller the own pack and clears both references, so OnDestroy leaves it alone. In
      // the variation state the own pack is returned, and the variation pack goes back to
      // CharEffectInstMgr.
      SpriteDataPack result = _charDataPack;

      this._spriteDataPack = null;
      _charDataPack = null;

      if (_variationDataPack != null)
      {
         CharEffectInstMgr.Sheep_Return(_variationDataPack);
         _variationDataPack = null;
      }

      return result;
   }

   public void CreateHudAndShadow(Char ownerChar, bool bWaitSpawnChar, bool bHideHudHP)
   {
      // The shadow is created in every case; with bWaitSpawnChar the HUD is deferred and
      // HUD_Create must be called later.
      Shadow_Create();

      _bHideHudHP = bHideHudHP;

      if (!bWaitSpawnChar)
      {
         HUD_Create(ownerChar);
      }
   }

   protected void Shadow_Create()
   {
      // Sized from the scaled radius at creation; later scale changes reach it through
      // Shadow_OnScale.
      _shadow = ShadowSimple.CreateShadowSimple(this.cachingTR, shadowWidth);
   }

   private void Shadow_OnScale()
   {
      if (_shadow != null)
      {
         _shadow.SetWidth(shadowWidth);
      }
   }

   public void OnDead()
   {
      // Drops the set without returning it to HudMgr, after which HUD_Destroy does nothing.
      _hudSet = null;
   }

   public void ResetData(Char ownerChar, int iPID, SpriteDataPack sdp, bool bWaitSpawnChar)
   {
      resetSpriteData(iPID, sdp);

      if (!bWaitSpawnChar)
      {
         HUD_Create(ownerChar);
      }
   }

   protected void resetSpriteData(int iPID, SpriteDataPack sdp)
   {
      // Reactivates the sprite, then installs a pack: a supplied pack is reparented under the
      // scale node, a null one is fetched by PID.
      this.SetActive(true);

      Transform tr = _ctrlScale.cachingTR;

      if (sdp != null)
      {
         _charDataPack = sdp;
         _charDataPack.SetParent(tr);
      }
      else // 일반적으로 엑셀정보가 리셋되었을 때 null로 전달됨
      {
         _charDataPack = SpriteDataPackMgr.Get(iPID, tr);
      }

      if(_charDataPack != null)
      {
         ChangeSpriteDataPack(_charDataPack);
      }

      // Resets animation speed, position controller state, zombie mode and both colours, so a
      // reused sprite starts from the same defaults.
      Ani_ResetPlaySpeed();

      _ctrlPosY.OnResurrection();

      SetZombieMode(false);

      SetSpriteColor(Color.white);
      ResetAdditiveColor();
   }
   
   public Vector3 GetCurrentSpriteCenter()
   {
      // World position of the center anchor; the local getters below give the same anchors
      // relative to the position node, already scaled and mirrored.
      return _effectRoots.center.GetWorldPostion();
   }
   
   public Vector3 GetLocalCenterPos()
   {
      return _effectRoots.center.GetLocalPostion();
   }

   public float GetLocalTopY()
   {
      return _effectRoots.top.GetLocalPostion().y;
   }
   public float GetLocalCenterY()
   {
      return _effectRoots.center.GetLocalPostion().y;
   }

   public void SetTransformLocalPosY(float posY)
   {
      _ctrlPosY.SetLocalPosY(posY);
   }

   public void SetRealTimeScale(float fScale) // 차징스킬, 갑옷/스권 소환, 소환사 소환/버서커모드 등 실시간스케일 담당 함수
   {
      // Storing the real-time scale alone would leave radius, anchors and shadow stale, so the
      // full rescale follows.
      _ctrlScale.scaleRealTime = fScale;

      OnCharScaleChanged();
   }

   public void SetSpriteInitScale(float fScale, bool bSummonTrainingMode)
   {
      _scaleSpriteInit = fScale;

      if (bSummonTrainingMode)
      {
         // Reads spriteInfo from the current _spriteDataPack, so a pack must be set when
         // bSummonTrainingMode is true.
         _scaleSpriteInit = _spriteDataPack.spriteInfo.AdjustSummonTrainingScale(_scaleSpriteInit);
      }

      // Only the own pack receives the initial scale; a variation pack does not.
      if (_charDataPack != null)
      {
         _charDataPack.SetScale(_scaleSpriteInit);
      }

      OnCharScaleChanged();
   }

   private void OnCharScaleChanged() // 캐릭터 전체 스케일이 변경되면 일괄 변경해주어야할 부분들을 갱신
   {
      // Example: initial 1.5 and real-time 2 give 3, so radius 50 becomes 150 and HUD height 190
      // with offset 10 becomes 580.
      float charScale = _scaleSpriteInit * this.scaleRealTime;

      _spriteRadiusScaled = _spriteRadius * charScale;

      _fixedHudPosScaledY = _fixedHudPosY * charScale + _fixedHudOffsetY;

      if(_spriteDataPack != null)
      {
         _colliderRadiusScaled = _spriteDataPack.GetColliderRadius() * charScale;
      }

      // The scaled fields are set before these calls because HUD_RecalcPosition and the shadow
      // read them; the boundary itself is refreshed in the next late update.
      _ctrlPosY.OnScaleChanged(charScale);
      _effectRoots.SetLocalScale(charScale);
      HUD_OnScaleChanged(charScale);
      Shadow_OnScale();
   }

   public void OnSpriteDirectionChanged(float fScaleX)
   {
      // Only stored here; the anchors and collider pick it up in the next late update, attack
      // offsets in the next attack event.
      _dirScaleX = fScaleX;
   }

   protected override void OnAniPlay()
   {
      // Starting or stopping an animation cancels trigger-event shake, while pause and resume only
      // freeze and unfreeze it; state shake is left alone.
      ShakeCancelByTriggerEvent();
      base.OnAniPlay();
   }

   protected override void OnAniPause()
   {
      ShakeSetPause(true);
      base.OnAniPause();
   }

   protected override void OnAniResume()
   {
      ShakeSetPause(false);
      base.OnAniResume();
   }

   protected override void OnAniStop()
   {
      ShakeCancelByTriggerEvent();
      base.OnAniStop();
   }

   public override void OnAniEvent_CharShakeX(int dx, float lifetime)
   {
      // A zero amplitude or a non-positive lifetime is ignored. Amplitude scales with the
      // character: dx 10 at char scale 1.5 shakes by 15. The camera shakes below scale the same
      // way.
      if (dx != 0.0f && lifetime > 0.0f)
      {
         ShakeByTriggerEvent(dx * charScale, lifetime);
      }
   }

   public override void OnAniEvent_CameraShakeY(int dy, float lifetime)
   {
      if (dy != 0.0f && lifetime > 0.0f)
      {
         CameraEffector.ShakePositionY(dy * charScale, lifetime, false);
      }
   }

   public override void OnAniEvent_CameraShakeXY(int dxy, float lifetime)
   {
      if (dxy != 0.0f && lifetime > 0.0f)
      {
         CameraEffector.ShakePosition(dxy * charScale, lifetime, false);
      }
   }

   public override void OnAniEvent_FlashBack()
   {
      // No flashback once the stage reports game end.
      if (MonoSingleton<StageManager>.instance.isGameEnd) return;
      CameraEffector.FlashBackStart();
   }

   public override void OnAniEvent_SoundUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound)
   {
      Sound_PlayFxUnit(eType, efxFixedPID, bExclusiveSound);
   }

   public override void OnAniEvent_SoundBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound)
   {
      Sound_PlayFxBattleAtk(eType, efxFixedPID, bExclusiveSound);
   }

   public override void OnAniEvent_SoundBattleSkill(int pidUnit, int idxSkill, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound)
   {
      Sound_PlayFxBattleSkill(pidUnit, idxSkill, eSubType, bExclusiveSound);
   }

   public override void OnAniEvent_SoundBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound)
   {
      Sound_PlayFxBattleHit(eType, efxFixedPID, bExclusiveSound);
   }

   public override void OnAniEvent_SoundFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound)
   {
      Sound_PlayFxEtc(eType, bExclusiveSound);
   }

   private bool checkEnableAniEvent_Attack()
   {
      // Attack events reach the controller only while one is set and the game has not ended.
      return (_charAniCtrl != null && MonoSingleton<StageManager>.instance.isGameEnd == false);
   }

   public override void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY)
   {
      if (checkEnableAniEvent_Attack())
      {
         recalcAttackLocalPos(ref attackLocalPosX, ref attackLocalPosY);
         _charAniCtrl.OnAniEvent_AttackNormal(attackLocalPosX, attackLocalPosY);
      }
   }

   public override void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY)
   {
      if (checkEnableAniEvent_Attack())
      {
         recalcAttackLocalPos(ref attackLocalPosX, ref attackLocalPosY);
         _charAniCtrl.OnAniEvent_AttackBattleCry(attackLocalPosX, attackLocalPosY);
      }
   }

   public override void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY)
   {
      if (checkEnableAniEvent_Attack())
      {
         recalcAttackLocalPos(ref attackLocalPosX, ref attackLocalPosY);
         _charAniCtrl.OnAniEvent_AttackSkill(idSkill, attackLocalPosX, attackLocalPosY);
      }
   }

   public override void OnAniEvent_SummonerSpawn()
   {
      if (checkEnableAniEvent_Attack())
      {
         _charAniCtrl.OnAniEvent_SummonerSpawn();
      }
   }

   public float GetWidth()
   {
      return _spriteRadiusScaled;
   }

   private void recalcAttackLocalPos(ref float attackLocalPosX, ref float attackLocalPosY)
   {
      // Example: offset (20, 40) at scale 1.5 facing left becomes (-30, 60).
      float scale = charScale;

      attackLocalPosX = attackLocalPosX * scale;

      attackLocalPosY = attackLocalPosY * scale;

      if(_dirScaleX < 0.0f)
      {
         attackLocalPosX = -attackLocalPosX;
      }
   }

   private int _renderSortingOrder = 0;

   public override void SetRendererSortingOrder(int sortOrder)
   {
      // Repeating the current order returns early. The shadow and four anchors get the same order,
      // but the HUD target does not.
      if (_renderSortingOrder == sortOrder)
      {
         return;
      }

      _renderSortingOrder = sortOrder;

      base.SetRendererSortingOrder(sortOrder);

      if (this._shadow != null)
      {
         SortingOrderUtil.SetOrder(this._shadow.cachingGO, sortOrder);
      }

      _effectRoots.top.SetRendererSortingOrder(sortOrder);
      _effectRoots.center.SetRendererSortingOrder(sortOrder);
      _effectRoots.bottom.SetRendererSortingOrder(sortOrder);
      _effectRoots.ground.SetRendererSortingOrder(sortOrder);
   }

   public int GetSortOrder()
   {
      return _renderSortingOrder;
   }

   public void SetSpriteAlpha(float fAlpha)
   {
      // Alpha is kept in the cached colour so it survives a pack swap.
      _spriteColor.a = fAlpha;

      if (_spriteDataPack != null)
      {
         _spriteDataPack.SetSpriteColor(ref _spriteColor);
      }
   }

   public float GetSpriteAlpha()
   {
      return _spriteColor.a;
   }

   public Color GetSpriteColor()
   {
      return _spriteColor;
   }

   public void SetSpriteColor(Color color)
   {
      _spriteColor = color;

      if (_spriteDataPack != null)
      {
         _spriteDataPack.SetSpriteColor(ref _spriteColor);
      }
   }

   public void SetAdditiveColor(Color color)
   {
      _additiveColor = color;

      if (_spriteDataPack != null)
      {
         _spriteDataPack.SetAdditiveColor(ref _additiveColor);
      }
   }

   public void ResetAdditiveColor()
   {
      SetAdditiveColor(Color.clear);
   }

   public void ChangeToVariation(bool toSheep, int type = 0, bool bDead = false)
   {
      // Asking for the current state does nothing, including the transformation effect at the end.
      if (toSheep == _isSheepState)
      {
         return;
      }

      _isSheepState = toSheep;

      if (toSheep)
      {
         if (_variationDataPack == null)
         {
            // The variation pack hangs under the position node rather than the scale node; the own
            // pack is hidden and loses its listener so only the variation pack animates.
            _variationDataPack = CharEffectInstMgr.GetVariation(this, _ctrlPosY.cachingTR, type);

            if (_charDataPack != null)
            {
               _charDataPack.SetActive(false);
               _charDataPack.Anim_SetListener(null);
            }

            ChangeSpriteDataPack(_variationDataPack);

            if (_variationDataPack != null)
            {
               Ani_Play(SpriteAniName.E_TYPE.BattleCry, true);
            }
         }
         else
         {   // 이미 변신상태인데 인벤의 이미지로 변경되는 문제가 있어 로그 툴로 유저 로그 따서 체크
            Debug.LogWarning("SetToSheep() : _variationDataPack must be NULL!!");
            // 비정상 변이 상태라도 강제로 다시 셋팅 하고 넘어감.
            this._spriteDataPack = this._variationDataPack;
            this._variationDataPack.SetActive(true);
         }
      }
      else
      {
         // Leaving the state returns the variation pack and restores the own pack; the animation
         // resumes unless the caller is dying.
         if (_variationDataPack != null)
         {
            CharEffectInstMgr.Sheep_Return(_variationDataPack);
            _variationDataPack = null;
         }

         ChangeSpriteDataPack(_charDataPack);

         if (!bDead && _charDataPack != null)
         {
            this.Ani_Resume();
         }
      }

      CharEffectInstMgr.CreateSheepTransEffect(_charObj);
   }

   private void ChangeSpriteDataPack(SpriteDataPack sdp) // SpriteDataPack 변경시 Animator 설정 보정
   {
      // A null pack is accepted; the rescale still runs so radius and anchors match the new state.
      _spriteDataPack = sdp;

      if (_spriteDataPack != null)
      {
         _spriteDataPack.SetActive(true);
         _spriteDataPack.Anim_SetListener(this);
         this.SpriteColorSet(_spriteColor);
         this.AdditiveColorSet(_additiveColor);
      }

      OnCharScaleChanged();
   }

   public Rigidbody AddSphereCollider(GameObject go, out SphereCollider sc, bool bCreateRigidBody)
   {
      Rigidbody rb = null;

      // Existing collider and rigidbody components are reused; the collider is a trigger sized by
      // UpdateCollider, and the rigidbody is kinematic, gravity-free and rotation-locked.
      sc = go.GetComponent<SphereCollider>();
      
      if(sc == null)
      {
         sc = go.AddComponent<SphereCollider>();
      }

      if (sc != null)
      {
         sc.isTrigger = true;

         UpdateCollider(ref sc);
      }

      _colSphere = sc;

      if (bCreateRigidBody)
      {
         rb = go.GetComponent<Rigidbody>();
         
         if(rb == null)
         {
            rb = go.AddComponent<Rigidbody>();
         }

         if (rb != null)
         {
            rb.useGravity = false;
            rb.freezeRotation = true;
            rb.isKinematic = true;
         }
      }

      // Null when bCreateRigidBody is false.
      return rb;
   }

   private void UpdateCollider(ref SphereCollider sc)
   {
      if(sc == null)
      {
         return;
      }

      // The center is lifted by the radius so the sphere's bottom sits at local y 0: radius 30
      // gives center y 30. Center x follows the boundary, mirrored when facing left.
      Vector3 pos = new Vector3();
      pos.x = _localBoundaryInfo.centerX;
      if (_dirScaleX < 0.0f)
      {
         pos.x = -pos.x;
      }
      pos.y = this._colliderRadiusScaled;
      pos.z = 0.0f;

      sc.center = pos;
      sc.radius = _colliderRadiusScaled;      
   }

   private void UpdateBoundaryCircle2D()
   {
      if (_spriteDataPack != null)
      {
         // During BattleCryCine the whole boundary is shifted so its bottom lies in 0 to 100.
         // Bottom -20 moves to 0 and shifts top and center up 20; bottom 130 moves to 100 and
         // shifts them down 30.
         _spriteDataPack.CalcLocalBoundaryInfo(this.charScale, ref _localBoundaryInfo);

         if(Ani_IsCurrentName(SpriteAniName.E_TYPE.BattleCryCine))
         {
            const float FLOATING_LIMIT_Y = 100.0f;

            float newBottomY = Mathf.Clamp(_localBoundaryInfo.bottomY, 0.0f, FLOATING_LIMIT_Y);

            if(newBottomY != _localBoundaryInfo.bottomY)
            {
               float offsetY = newBottomY - _localBoundaryInfo.bottomY;

               _localBoundaryInfo.topY += offsetY;

               _localBoundaryInfo.centerY += offsetY;

               _localBoundaryInfo.bottomY = newBottomY;
            }
         }
      }
   }

   public void SetDamageReaction(bool bBasicAttack, bool bDead, bool bCritical, float dirHit, float iDeadOrDamageKnockBack)
   {
      DoDamageHitMotion(bBasicAttack, bDead, bCritical, dirHit, iDeadOrDamageKnockBack);
   }

   protected bool DoDamageHitMotion(bool bBasicAttack, bool bDead, bool bCritical, float dirHit, float iDeadOrDamageKnockBack)
   {
      // The variation flag is captured before the death reversion below, so the position
      // controller sees the state the hit landed in.
      bool bSheepState = _isSheepState;

      bool useEndingSlowDead = bDead && _charObj.CheckUseEndingSlowDead();

      // 양치기 모드 상태에서 죽었을 시 실제 캐릭터 상태로 돌아와서 죽는다..
      if (_isSheepState && bDead)
      {
         ChangeToVariation(false, 0, bDead);

         // 길게 쓰러지는것과 죽는 모션은 동시가 불가능. 일단 테스트 툴에 쓰러지는 모션 추가 적용.
         if (!useEndingSlowDead)
         {
            if (!Ani_PlayDeadLieDown())
            {
               this.Ani_PlayDead();
            }
         }
      }

      // Nothing moves on an inactive sprite, and the method then returns false; a dead inactive
      // sprite sends no dead-motion notification here.
      bool isDamageKnockBack = cachingGO.activeInHierarchy;

      if (isDamageKnockBack)
      {
         // Living targets and slow-ending deaths get the knock-back motion; other deaths pause the
         // animation and report the dead motion done at once.
         if (!bDead || useEndingSlowDead)
         {
            _ctrlPosY.DoDamageHitMotion(bBasicAttack, bDead, bCritical, bSheepState, dirHit, _dirScaleX, iDeadOrDamageKnockBack);
         }
         else
         {
            this.Ani_Pause();
            _charObj.Notify_DeadMotionDone();
         }
      }

      return isDamageKnockBack;
   }

   public void Cancel_DamageMotion()
   {
      _ctrlPosY.CancelDamageUpdates();
   }

   public void SetForceDead()
   {
      // Summoners are forced dead through the controller and lie down; other characters only
      // report the dead motion done.
      if ( _charObj.IsCharObjTypeSummoner())
      {
         _ctrlPosY.SetForceDead();
         Ani_PlayDeadLieDown();         
      }
      else
      {
         _charObj.Notify_DeadMotionDone();
      }
      
   }

   protected override void OnLateUpdate()
   {
      // Runs boundary, then collider, then HUD anchors, since the latter two read the refreshed
      // boundary.
      UpdateBoundaryCircle2D();   // UpdateDamageCircle 이 ck_LogWarning 에서 버그 발생시킬 수 있으니 꼭 UpdateDamageCircle 호출 전에 갱신되어있을 것

      UpdateCollider(ref _colSphere);

      HUD_RecalcPosition();

      base.OnLateUpdate();
   }

   protected override void CalcGroundCullY(float fGroundCullOffsetY)
   {
      float normalizedScreenY = CameraEffector.CalcGroundCullNormalizedY(this.cachingTR, fGroundCullOffsetY);
      SetGroundCullNormalizedY(normalizedScreenY);
   }

   public void CalcPosUI(Transform trHudSet, out Vector2 posUI)
   {
      CameraEffector.CalcPosUI(trHudSet, _effectRoots.hudTarget.tr, out posUI);
   }

   public override bool Ani_Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade = true, bool isDamageOrHitPieceMotion = false, bool bCallFromCineBattleCryEfxStart = false)
   {
      bool bSuccess = true;

      // A BattleCryCine request outside OnCineBattleCryEfxStart only prepares the ready pose and
      // returns true without playing; bCallFromCineBattleCryEfxStart is not passed on to the base.
      if (eAniName == SpriteAniName.E_TYPE.BattleCryCine)
      {
         if (bCallFromCineBattleCryEfxStart == false)
         {
            this.Ani_PlayForCineBattleCryReady();
         }
         else
         {
            bSuccess = base.Ani_Play(eAniName, bCrossFade, isDamageOrHitPieceMotion);
         }
      }
      else
      {
         bSuccess = base.Ani_Play(eAniName, bCrossFade, isDamageOrHitPieceMotion);
      }

      return bSuccess;
   }

   protected override bool PrecheckOnAnimCompleted(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled)
   {
      // With the controller gone after OnDestroy, completion proceeds unchecked.
      if(_ctrlPosY == null)
      {
         return true;
      }

      return _ctrlPosY.PrecheckOnAnimCompleted(eAniNameType, bPlayCanceled);
   }

   public bool IsEnableCineBattleCry()
   {
      return SpriteDataPackMgr.IsExistCineBattleCryEfxData(_charPID);
   }

   public void OnCineBattleCryEfxStart(Transform trTempParent)
   {
      // Needs a pack; the sorting order is reset to 0 before the cinematic animation is played
      // with the start flag set.
      if (_spriteDataPack != null)
      {
         _spriteDataPack.OnCineBattleCryEfxStart(trTempParent, _dirScaleX);

         this.SetRendererSortingOrder(0);

         Ani_Play(SpriteAniName.E_TYPE.BattleCryCine, false, false, true);
      }
   }

   public void OnCineBattleCryEfxFinish()
   {
      if (_hudSet != null)
      {
         _hudSet.OnCineBattleCryEfxFinish();
      }

      if (_spriteDataPack != null)
      {
         _spriteDataPack.OnCineBattleCryEfxFinish(_ctrlScale.cachingTR);
      }
   }

   public void OnCineBattleCryEfxForceQuitByUI()
   {
      // Ignored unless the cinematic animation is the one currently playing.
      if (Ani_IsCurrentName(SpriteAniName.E_TYPE.BattleCryCine) == false)
      {
         return;
      }

      if (_spriteDataPack != null)
      {
         _spriteDataPack.OnCineBattleCryEfxForceQuitByUI();
      }
   }

   public void OnSkillPauseFinish()
   {
      if(_hudSet != null)
      {
         _hudSet.OnSkillPauseFinish();
      }
   }

   public static SpriteCharScene Create(Char ownerChar, int iPID)
   {
      // The new object is the shake node; Init parents it to the owner.
      GameObject go = new GameObject("SpriteCharScene(SpriteCtrlShakeX)");
      SpriteCharScene sc = go.AddComponent<SpriteCharScene>();
      sc.Init(ownerChar, iPID);
      return sc;
   }

   private void Init(Char ownerChar, int iPID)
   {
      Transform tr = this.cachingTR;
      tr.parent = ownerChar.cachingTR;
      // The local transform is reset to identity so the sprite chain starts at the owner's origin.
      tr.localPosition = Vector3.zero;
      tr.localScale = Vector3.one;
      tr.localRotation = Quaternion.identity;

      // The owner is passed as both the character object and the animation controller.
      InitHierarchy(ownerChar, ownerChar, iPID);
   }
}
