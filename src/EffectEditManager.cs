/*
 * Sets up the effect-edit scene. Awake runs the base singleton setup, then initializes the
 * character, stage, effect, weapon, skill, object-skill and trigger managers in that order. Start
 * later initializes sound and reports the SR_Game scene to it.
 */
using UnityEngine;

public class EffectEditManager : MonoSingleton<EffectEditManager>
{
    protected override void Awake()
    {
        base.Awake();
        InitData();
    }

    public void InitData()
    {
        MonoSingleton<CharManager>.instance.Init();
        MonoSingleton<StageManager>.instance.Init();
        MonoSingleton<EffectManager>.instance.Init();
        MonoSingleton<WeaponManager>.instance.Init();
        MonoSingleton<SkillManager>.instance.Init();
        MonoSingleton<ObjectSkillManager>.instance.Init();
        MonoSingleton<TriggerManager>.instance.InitData();
    }

    void Start()
    {
        MonoSingleton<SoundManager>.instance.Init();
        MonoSingleton<SoundManager>.instance.PostChangeScene(SR_SceneManager.E_TYPE.SR_Game);
    }
}
