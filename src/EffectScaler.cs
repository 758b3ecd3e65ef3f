/*
 * Scales a spawned effect by fEffectScale and can mirror particle X velocity by fFlipValue.
 * Init_EffectScaler scales this transform at once, then walks the whole hierarchy and hooks
 * StartEffectScaler into every NcAttachPrefab component. Particle and trail scaling then happens
 * only when that callback runs, on the transform it is handed. The direction and flip values from
 * the public Init overload are read only inside that callback, so they must be set before it
 * fires.
 */
using UnityEngine;

public class EffectScaler : MonoBehaviour
{
	public bool bChangeBattleCryLayer = false;

	private bool bParticleDirection = true;
	private float fFlipValue = 1.0f;
	private bool bApplyScaledOnce = false;
	public bool bApplyScaledAlways = true;
	public float fEffectScale = 1f;

	void Init_EffectScaler()
	{
		AdjustTransform();
		SetDelegateNodeAttachPrefab(transform);
	}

	/// <summary>
	/// Stores the flip settings, then scales and hooks; a flipValue of -1 negates X velocity, and 1
	/// leaves it as it is.
	/// </summary>
	public void Init_EffectScaler(bool bDirection, float flipValue)
	{
		bParticleDirection = bDirection;
		fFlipValue = flipValue;
		Init_EffectScaler();
	}

	/// <summary>
	/// With bApplyScaledAlways set, each call multiplies the current scale again, so two calls at 2
	/// give 4x; otherwise only the first call scales. The write is skipped when the result is about
	/// equal to the old scale, as with fEffectScale 1.
	/// </summary>
	void AdjustTransform()
	{
		Vector3 scale = transform.localScale;
		if (bApplyScaledAlways)
		{
			scale = transform.localScale * fEffectScale;
		}
		else if (bApplyScaledOnce == false)
		{
			scale = transform.localScale * fEffectScale;
			bApplyScaledOnce = true;
		}

		// 사이즈가 같지 않을때만 사이즈조정
		if (Mathf.Approximately(Vector3.Distance(scale, transform.localScale), 0f) == false)
			transform.localScale = scale;
	}

	/// <summary>
	/// Children are visited before the node itself, and every NcAttachPrefab on each node gets the
	/// delegate, replacing whatever it held.
	/// </summary>
	void SetDelegateNodeAttachPrefab(Transform trans)
	{
		int iChildCount = trans.childCount;
		for (int i = 0; i < iChildCount; ++i)
		{
			SetDelegateNodeAttachPrefab(trans.GetChild(i));
		}

		NcAttachPrefab[] attachObj = trans.GetComponents<NcAttachPrefab>();
		if (attachObj != null)
		{
			foreach (NcAttachPrefab script in attachObj)
			{
				script.deleEffectScalerNCAttachPrefab_EffectScalerOnly = new DelegateEffectScalerAttachPrefab(StartEffectScaler);
			}
		}
	}

	/// <summary>
	/// Also post-order: each descendant's particles and trails are scaled before its parent's, and
	/// the layer call runs once per transform.
	/// </summary>
	void StartEffectScaler(Transform trans)
	{
		int iChildCount = trans.childCount;
		for (int i = 0; i < iChildCount; ++i)
		{
			StartEffectScaler(trans.GetChild(i));
		}
		AdjustParticle(trans);
		AdjustTrailRenderer(trans);

		if (bChangeBattleCryLayer)
		{
			SkillManager.instance.Set_EffectActive(trans.gameObject, null, false, true, false, null);
		}
	}

	void AdjustParticle(Transform trans)
	{
		NcParticleSystem particle = trans.GetComponent<NcParticleSystem>();
		if (particle != null)
		{
			// Shuriken-type systems only have position scaling turned off here; size and velocity
			// scaling below run only in the other branch.
			if (particle.IsShuriken())
			{
				particle.m_bApplyScaleToPosition = false;
			}
			else
			{
				ParticleEmitter emitter = trans.GetComponent<ParticleEmitter>();
				if (emitter != null)
				{
					emitter.minSize = emitter.minSize * fEffectScale;
					emitter.maxSize = emitter.maxSize * fEffectScale;
					emitter.worldVelocity = emitter.worldVelocity * fEffectScale;
					emitter.localVelocity = emitter.localVelocity * fEffectScale;
					emitter.rndVelocity = emitter.rndVelocity * fEffectScale;

					// With fEffectScale 2 and fFlipValue -1, worldVelocity (3,1,0) becomes
					// (6,2,0), then (-6,2,0).
					if (bParticleDirection)
					{
						Vector3 vel = emitter.worldVelocity;
						vel.x = vel.x * fFlipValue;
						emitter.worldVelocity = vel;

						vel = emitter.localVelocity;
						vel.x = vel.x * fFlipValue;
						emitter.localVelocity = vel;

						vel = emitter.rndVelocity;
						vel.x = vel.x * fFlipValue;
						emitter.rndVelocity = vel;
					}
				}

				ParticleSystem shuriken = trans.GetComponent<ParticleSystem>();
				if (shuriken != null)
				{
					shuriken.startSize = shuriken.startSize * fEffectScale;

					ParticleSystem.Particle[] particles;
					// The buffer is sized from the live particle count, and the loop covers only
					// the num entries that GetParticles filled.
					int count = shuriken.particleCount + 1;
					particles = new ParticleSystem.Particle[count];

					int num = shuriken.GetParticles(particles);
					for (int i = 0; i < num; ++i)
					{
						particles[i].velocity = particles[i].velocity * fEffectScale;

						if (bParticleDirection)
						{
							Vector3 vel = particles[i].velocity;
							vel.x = vel.x * fFlipValue;
							particles[i].velocity = vel;
						}
					}
				}
			}
		}
	}

	void AdjustTrailRenderer(Transform trans)
	{
		TrailRenderer trailRenderer = trans.GetComponent<TrailRenderer>();
		if (trailRenderer != null)
		{
			trailRenderer.startWidth = trailRenderer.startWidth * fEffectScale;
			trailRenderer.endWidth = trailRenderer.endWidth * fEffectScale;
		}
	}
}
