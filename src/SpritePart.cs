/*
 * Instantiates effect prefabs onto named bones of a character and keeps the created objects
 * grouped by part type. Each SpritePart component lists PART_DATA entries. InitParts gathers the
 * SpritePart components on a SpriteInfo object and on a SpriteLinker object, gives each part type
 * one PART_INFO and fills it through InstCreate. PART_INFO wraps each created object in a
 * PART_INST that caches its renderers, so sorting order and effect scale can be applied to the
 * whole group, and CleanUp drops these references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 컨텐츠 제작시 SpriteInfo와 관련된 파트 (부가적인 컴포넌트)를 추가하기 위한 클래스
/// </summary>
public class SpritePart : MonoBehaviour
{
	public enum E_PART_TYPE
	{
		EFFECT,
	};

	#region PART_DATA() - 파트당 필요한 데이터
	[Serializable]
	public class PART_DATA
	{
		public GameObject prefab = null;
		public string attatchName = null;
		public Vector3 pos = Vector3.zero;
		public Vector3 rot = Vector3.zero;
		public float scale = 1.0f;

		public GameObject InstCreate(Transform trBoneRoot)
		{
			// A missing prefab, an empty or null bone name, or a bone not found under the root all
			// yield null, and the caller then skips the entry.
			if (null == prefab)
			{
				return null;
			}

			if (null == attatchName || 0 >= attatchName.Length)
			{
				return null;
			}

			Transform trBone = Util.FindTransformRecursively(trBoneRoot, attatchName);
			if (null == trBone)
			{
				return null;
			}

			// Scales under 0.1 are raised to 0.1 and stored back in the field, so 0.05 becomes 0.1
			// for this and every later instance made from this entry.
			if (scale < 0.1f)
			{
				scale = 0.1f;
			}

			GameObject goInst = (GameObject)(GameObject.Instantiate(prefab));
			Transform trInst = goInst.transform;

			// Parenting first makes pos, rot (Euler degrees) and the uniform scale offsets
			// relative to the bone.
			trInst.parent = trBone;
			trInst.localPosition = pos;
			trInst.localRotation = Quaternion.Euler(rot.x, rot.y, rot.z);
			trInst.localScale = new Vector3(scale, scale, scale);
			return goInst;
		}
	};
	#endregion

	#region PART_INFO - Char_Prefab에 Instance화된 Parts 정보를 저장하고있다.
	/// <summary>
	/// part정보
	/// </summary>
	public class PART_INFO
	{
		public List<PART_INST> instlist = null;

		public PART_INFO()
		{
			instlist = new List<PART_INST>();
		}

		public void Add(GameObject goInst)
		{
			PART_INST inst = new PART_INST(goInst);
			instlist.Add(inst);
		}

		public void SetRenderSortingOrder(int nSortOrder)
		{
			if (null == instlist)
				return;

			foreach(PART_INST inst in instlist)
			{
				inst.SetRenderSortingOrder(nSortOrder);
			}
		}

		/// <summary>
		/// 파츠내 파티클의 크기와 속도 조절
		/// </summary>
		public void AdjustPartsEffectScale(float scale)
		{
			if (null == instlist)
				return;

			foreach (PART_INST inst in instlist)
			{
				inst.AdjustPartsEffectScale(scale);
			}
		}

		public void CleanUp()
		{
			if (null == instlist)
				return;

			foreach (PART_INST inst in instlist)
			{
				inst.CleanUp();
			}
			// After CleanUp the list is null, and SetRenderSortingOrder, AdjustPartsEffectScale
			// and CleanUp then return at once.
			instlist.Clear();
			instlist = null;
		}

		public class PART_INST
		{
			public GameObject goInst = null;
			public Renderer[] renderers = null;

			public PART_INST(GameObject go)
			{
				goInst = go;
				// Renderers are captured once here; children added later are not in this array,
				// and neither are inactive ones, since GetComponentsInChildren skips inactive
				// objects by default.
				renderers = goInst.GetComponentsInChildren<Renderer>();
			}

			public void SetRenderSortingOrder(int nSortOrder)
			{
				if (null == renderers)
					return;

				foreach (Renderer rend in renderers)
				{
					Renderer r = rend as Renderer;
					r.sortingOrder = nSortOrder;
				}
			}

			public void AdjustPartsEffectScale(float scale)
			{
				if (null == renderers)
					return;

				foreach (Renderer rend in renderers)
				{
					Renderer r = rend as Renderer;

					ParticleSystem part = r.GetComponent<ParticleSystem>();
					if (null != part)
					{
						// 움직임이 있는 파티클은 파츠 상속 받지 않음.
						if(	part.velocityOverLifetime.enabled || 
							part.limitVelocityOverLifetime.enabled ||
							part.inheritVelocity.enabled ||
							part.forceOverLifetime.enabled ||
							part.sizeOverLifetime.enabled ||
							part.sizeBySpeed.enabled)
						{
							// One moving or size-animated particle system is enough to switch off
							// the whole instance; the loop stops there, so renderers handled
							// earlier keep their new scale and later ones are not scaled.
							goInst.SetActive(false);
							break;
						}

						// Start size and start speed are multiplied, so a scale of 2 doubles both
						// and 0.5 halves them.
						part.startSize = part.startSize * scale;
						part.startSpeed = part.startSpeed * scale;
					}
					else
					{
						TrailRenderer trail = r.GetComponent<TrailRenderer>();
						if (null != trail)
						{
							trail.startWidth = trail.startWidth * scale;
							trail.endWidth = trail.endWidth * scale;
						}
					}
				}
			}

			/// <summary>
			/// Only the references are dropped; the GameObject itself is not destroyed here.
			/// </summary>
			public void CleanUp()
			{
				goInst = null;
				renderers = null;
			}
		};
	};
	#endregion

	public E_PART_TYPE partType = E_PART_TYPE.EFFECT;
	public List<PART_DATA> partData = null;	// 한 파트는 여러개를 데이터를 가질 수 있다.

	public void InstCreate(Transform trBoneRoot, ref PART_INFO infoPart)
	{
		if (null == partData || 0 >= partData.Count)
		{
			return;
		}

		foreach (SpritePart.PART_DATA data in partData)
		{
			// Entries whose creation returns null are left out of the PART_INFO.
			GameObject goInst = data.InstCreate(trBoneRoot);
			if (null != goInst)
			{
				infoPart.Add(goInst);
			}
		}
	}

	/// <summary>
	/// SpriteInfo 또는 SpriteLinker 객체 자신에게 Assign 되어있는 SpritePart 컴포넌트를 찾아내어 인스턴스화 한다.
	/// SpriteLinker의 파츠적용은 SpriteInfo와는 별개로 적용된다.
	/// 
	/// 리턴값 out_dicInst.
	/// </summary>
	public static void InitParts(SpriteInfo info3D, 
								 SpriteLinker linker3D, 
								 Transform trRootBone,
								 out Dictionary<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> out_dicInst)
	{
		// The dictionary stays null when neither component is given or neither object carries any
		// SpritePart.
		out_dicInst = null;

		if (info3D == null && linker3D == null)
		{
			return;
		}

		SpritePart[] infoParts = null;
		SpritePart[] linkParts = null;

		if (null != info3D)
		{
			infoParts = info3D.gameObject.GetComponents<SpritePart>();
		}
		if (null != linker3D)
		{
			linkParts = linker3D.gameObject.GetComponents<SpritePart>();
		}

		// 컨텐츠마다 특정 타입의 파츠들을 저장한다.

		if (infoParts == null || infoParts.Length == 0)
		{
			if (linkParts == null || linkParts.Length == 0)
			{
				return;
			}
		}

		// E_PART_TYPE에 따른 파츠 타입을 저장한다.
		out_dicInst = new Dictionary<SpritePart.E_PART_TYPE, SpritePart.PART_INFO>();		

		// 체크 순서는 SpriteLinker 가 우선하며, 중복적으로 들어가지는 않는다.
		InitParts(linkParts, trRootBone, out_dicInst);
		// Because the linker's parts go in first, a part type present on both objects is created
		// from the SpriteLinker side, and the SpriteInfo side's parts of that type are not
		// instantiated.
		InitParts(infoParts, trRootBone, out_dicInst);
	}

	/// <summary>
	/// SpritePart 컴포넌트의 배열을 읽어와서 인스턴스화 한 후
	/// SpritePart.E_PART_TYPE을 키값으로 하는 딕셔너리에 저장한다.
	/// </summary>
	private static void InitParts(SpritePart[] partsInfo, 
									Transform trRootBone, 
									Dictionary<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> out_dicInst)
	{
		if (partsInfo == null || partsInfo.Length == 0)
		{
			return;
		}

		foreach (SpritePart sparts in partsInfo)
		{
			SpritePart part = sparts as SpritePart;
			// Only the first component of each part type is used; a later component with the same
			// type creates nothing, whichever object it came from.
			if (false == out_dicInst.ContainsKey(part.partType))
			{
				SpritePart.PART_INFO info = new SpritePart.PART_INFO();
				out_dicInst.Add(part.partType, info);
				part.InstCreate(trRootBone, ref info);
			}
		}
	}
}
