/*
 * Holds authored settings and bone references for one sprite and turns them into scaled sizes and
 * positions for a character in the scene. Most getters multiply a stored value by initScale, and
 * the bottom circle getters also multiply by the caller's character scale. Boundary data is
 * measured from head, center and foot bones relative to the root transform, in world x and y only,
 * with margins scaled the same way. Picking and damage circles each follow a bone, with an
 * optional offset rotated by that bone.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class SpriteInfo : CachingMonoBehaviour
{
    [HideInInspector]
    public bool isFixedInTheGround = false;

    [HideInInspector]
    public bool useGroundCull = false;

    [SerializeField, HideInInspector]
    private float fGroundCullOffsetY = 0.0f;

    [SerializeField, HideInInspector]
    private float spriteRadius = 60f;

    [HideInInspector]
    public float adjustDirScaleX = -1;
    [HideInInspector]
    public float adjustDirRotY = 180;

    [SerializeField, HideInInspector]
    private float colliderRadius = 40f;

    /// <summary>
    /// Multiplier applied to the authored sizes below. Example: spriteRadius 60 with initScale 1.5
    /// makes GetSpriteRadius return 90.
    /// </summary>
    [SerializeField, HideInInspector]
    private float initScale = 1f;

	[HideInInspector]
	[SerializeField]
	private float hudScalableHeight = 0;

	[HideInInspector]
	[SerializeField]
	private float hudFixedOffsetY = 0;

	[HideInInspector]
	public CALC_LOCAL_BOUNDARY_INFO localBoundaryInfo = new CALC_LOCAL_BOUNDARY_INFO();

    [HideInInspector]
    public List<CIRCLE_INFO> pickingCircles;
    [SerializeField, HideInInspector]
    private float bottomPickingCircleRadius = 0f;
    [HideInInspector, SerializeField]
    private float bottomPickingCircleOffsetY = 0f;
    /// <summary>
    /// A radius of zero or less turns the bottom picking circle off; the damage circle follows the
    /// same rule.
    /// </summary>
    public bool useBottomPickingCircle { get { return bottomPickingCircleRadius > 0f; } }

    [HideInInspector]
    public List<CIRCLE_INFO> damageCircles;
    [HideInInspector, SerializeField]
    private float bottomDamageCircleRadius = 0f;
    [HideInInspector, SerializeField]
    private float bottomDamageCircleOffsetY = 0f;
    public bool useBottomDamageCircle { get { return bottomDamageCircleRadius > 0f; } }

	[HideInInspector]
	public SpriteAniEventClip[] aniEventClips = null;

	[HideInInspector]
	public List<MOTION_DATA> motionTable = null;


	[HideInInspector]
	[SerializeField]
	private float adjustScaleOnUI = 1f;

	[HideInInspector]
	[SerializeField]
	private float summonTrainingScale = 1f;

	//------------------------------------------------------------

	public float GetSpriteRadius()			{ return this.spriteRadius*this.initScale; }
	public float GetColliderRadius()		{ return this.colliderRadius*this.initScale; }

	public float GetGroundCullOffsetY()		{ return this.fGroundCullOffsetY * this.initScale; }

	/// <summary>
	/// Returns the scalable HUD height and puts the fixed offset in the out parameter; both are
	/// multiplied by initScale only.
	/// </summary>
	public float GetHudFixedPosY(out float _fixedHudOffsetY)
	{
		_fixedHudOffsetY = this.hudFixedOffsetY * this.initScale;
		return this.hudScalableHeight * this.initScale;
	}

	public float AdjustSummonTrainingScale(float spriteScale)	{ return spriteScale * this.summonTrainingScale; }
    public float GetInitScale() { return this.initScale; }
    public float GetAdjustScaleOnUI()		{ return this.adjustScaleOnUI; }

    /// <summary>
    /// Scaled twice: a radius of 20 with initScale 1.5 and charScale 2 gives 60.
    /// </summary>
    public float GetBottomPickingCircleRadius(float charScale) { return this.bottomPickingCircleRadius * this.initScale * charScale; }
    public float GetBottomPickingCircleOffsetY(float charScale) { return this.bottomPickingCircleOffsetY * this.initScale * charScale; }

    public float GetBottomDamageCircleRadius(float charScale)	{ return this.bottomDamageCircleRadius * this.initScale * charScale; }
	public float GetBottomDamageCircleOffsetY(float charScale)	{ return this.bottomDamageCircleOffsetY * this.initScale * charScale; }
	
	public float CalcLocalSimpleCenterX()			{ return this.localBoundaryInfo.CalcSimpleLocalCenterX(this.cachingTR); }
	public float CalcLocalSimpleBottomY(float scale){ return this.localBoundaryInfo.CalcLocalSimpleBottomY(this.cachingTR, scale); }
	public void  CalcLocalBoundaryInfo(float charScale, out float topX, out float topY, out float centerX, out float centerY, out float bottomY)
	{
		// Margins inside CalcLocal are scaled by charScale times initScale.
		this.localBoundaryInfo.CalcLocal(this.cachingTR, charScale * this.initScale, out topX, out topY, out centerX, out centerY, out bottomY);
	}

	/// <summary>
	/// Returns null, not an empty map, when there are no clips; Add throws on a repeated clipName,
	/// so clip names must be unique.
	/// </summary>
	public Dictionary<string, SpriteAniEventClip> GetSpriteAniEventDic()
	{
		Dictionary<string, SpriteAniEventClip>	dicSpriteAniEventClip = null;
		if (this.aniEventClips != null && this.aniEventClips.Length > 0)
		{
			dicSpriteAniEventClip = new Dictionary<string, SpriteAniEventClip>();
			foreach (SpriteAniEventClip saec in this.aniEventClips)
			{
				dicSpriteAniEventClip.Add(saec.clipName, saec);
			}
		}
		return dicSpriteAniEventClip;
	}

	//-----------------------------------------------------
	[Serializable]
	public struct BONE_AND_NAME_PAIR
	{
		[ReadOnlyString("name")]
		public string name;
		public Transform node;
	}

	[Serializable]
	public struct CALC_LOCAL_BOUNDARY_INFO
	{
		public BONE_AND_NAME_PAIR head;
		public BONE_AND_NAME_PAIR center;
		public BONE_AND_NAME_PAIR footL;
		public BONE_AND_NAME_PAIR footR;

		public float marginTop;
		public float marginCenter;
		public float marginBottom;

		/// <summary>
		/// World x of the center bone minus the root's world x, or zero without a center bone.
		/// </summary>
		public float CalcSimpleLocalCenterX(Transform trRoot)
		{
			float	x = 0;
			if (this.center.node != null)
			{
				x = this.center.node.position.x - trRoot.position.x;
			}
			return x;
		}

		/// <summary>
		/// Takes one bone's position relative to basePos, in x and y only, into the running lowest
		/// y and the running x range.
		/// </summary>
		void calcLocalBottom(Transform tr, ref Vector2 basePos, ref float bottomY, ref float minX, ref float maxX)
		{
			if (tr != null)
			{
                Vector2 vPos = tr.position;
                vPos -= basePos;
				if (vPos.y < bottomY)
				{
					bottomY = vPos.y;
				}

				if (vPos.x < minX)
				{
					minX = vPos.x;
				}
				if (vPos.x > maxX)
				{
					maxX = vPos.x;
				}
			}
		}
		/// <summary>
		/// If no foot bone is set, bottomY falls back to 0 while minX and maxX stay at
		/// float.MaxValue and float.MinValue. Example: feet at y -10 and -4 with marginBottom 5 and
		/// scale 2 give -10 - 10 = -20.
		/// </summary>
		float calcLocalBottomY(Vector2 basePos, float scale, out float minX, out float maxX)
		{
			minX = float.MaxValue;
			maxX = float.MinValue;

			float	bottomY = float.MaxValue;
			if (this.footL.node != null)
			{
				calcLocalBottom(this.footL.node, ref basePos, ref bottomY, ref minX, ref maxX);
            }
            if (this.footR.node != null)
			{
				calcLocalBottom(this.footR.node, ref basePos, ref bottomY, ref minX, ref maxX);
			}

            if (bottomY == float.MaxValue)
			{
				bottomY = 0;
			}
			if (this.marginBottom != 0)
			{
				bottomY -= this.marginBottom * scale;
			}

			return bottomY;
		}
		public float CalcLocalSimpleBottomY(Transform trRoot, float scale)
		{
			float	minX, maxX;

            Vector2 trRootPos = trRoot.position;
            return calcLocalBottomY(trRootPos, scale, out minX, out maxX);
		}

		/// <summary>
		/// The head raises the top and can also lower the bottom and widen the x range; without a
		/// head bone, top is (0, 0).
		/// </summary>
		public void CalcLocal(Transform trRoot, float scale, out float topX, out float topY, out float centerX, out float centerY, out float bottomY)
		{
            Vector2 trRootPos = trRoot.position;

			float	minX, maxX;
			bottomY = calcLocalBottomY(trRootPos, scale, out minX, out maxX);

			if (this.head.node != null)
			{
                Vector2 vPos = this.head.node.position;

                topX = vPos.x - trRootPos.x;
				topY = vPos.y - trRootPos.y;
				if (this.marginTop != 0)
				{
					topY += this.marginTop * scale;
				}

				// Keeps bottomY at or below the head when the head sits lower than the feet.
				if (topY < bottomY)
				{
					bottomY = topY;
				}
				if (topX < minX)
				{
					minX = topX;
				}
				if (topX > maxX)
				{
					maxX = topX;
				}
			}
			else
			{
				topX = topY = 0;
			}

			if (this.center.node != null)
			{
                Vector2 vPos = this.center.node.position;

				centerX = vPos.x - trRootPos.x;
				centerY = vPos.y - trRootPos.y;
				if (this.marginCenter != 0)
				{
					centerY += this.marginCenter * scale;
				}
			}
			else
			{
				// Without a center bone, the center is the midpoint of the measured ranges.
				// Example: minX -10 and maxX 30 give centerX 10; with only one foot and no head,
				// minX equals maxX, so centerX is 0, and centerY is 0 unless topY lies above
				// bottomY.
				centerX = (minX < maxX) ? minX + (maxX - minX) * 0.5f : 0;
				centerY = (topY > bottomY) ? bottomY + (topY - bottomY) * 0.5f : 0;
			}
		}
	}

	[Serializable]
	public class CIRCLE_INFO
	{
		public BONE_AND_NAME_PAIR center;
		public Vector3 centerOffset;
		public float radius;

        public CIRCLE_INFO()
        {
        }

        /// <summary>
        /// Returns false and leaves rcAdjust2D untouched when the bone is unset. The offset is
        /// scaled, rotated by the bone, and its x is mirrored when dirX is not positive. Example:
        /// offset (10,0,0), charScale 2, no rotation and dirX -1 move the center 20 to the left.
        /// </summary>
        public bool CalcToRTC(ref RealtimeCircle2D rcAdjust2D, float charScale, float dirX)
		{
			if (this.center.node == null)
			{
				return false;
			}

            rcAdjust2D.center = (Vector2)this.center.node.position;
			if (this.centerOffset != Vector3.zero)
			{
				Vector3 rotOffset = this.center.node.rotation * (this.centerOffset * charScale);
				rcAdjust2D.center.x	+= (dirX > 0) ? rotOffset.x : -rotOffset.x;
				rcAdjust2D.center.y	+= rotOffset.y;
			}
            rcAdjust2D.radius = this.radius * charScale;
			return true;
		}
	}

	[Serializable]
	public class MOTION_DATA
	{
		public SpriteAniName.E_TYPE motionType;
		public List<string> aniNameList;

		/// <summary>
		/// With no clip given, the name list starts empty.
		/// </summary>
		public MOTION_DATA(SpriteAniName.E_TYPE eType, AnimationClip ac)
		{
			this.motionType = eType;
			this.aniNameList = new List<string>();
			if (ac!= null)
			{
				this.aniNameList.Add(ac.name);
			}
		}
	}
}
