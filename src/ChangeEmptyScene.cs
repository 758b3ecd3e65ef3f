/*
 * When clicked, unloads the in-game managers for weapons, stage, skills, skill pause, touch,
 * characters and spawned objects, deleting all spawned objects before that manager unloads, and
 * then switches to the empty scene.
 */
using UnityEngine;

public class ChangeEmptyScene : MonoBehaviour
{
    #region mono

    void Awake()
    {
    }

    void Update()
    {
        if (UICamera.mainCamera != null)
        {
        }
    }

    #endregion

    #region play

    void OnClick()
    {
        MonoSingleton<WeaponManager>.instance.UnLoad();
        MonoSingleton<StageManager>.instance.UnLoad();
        MonoSingleton<SkillManager>.instance.UnLoad();
        MonoSingleton<SkillObjectPauseManager>.instance.UnLoad();
        MonoSingleton<TouchManager>.instance.UnLoad();
        MonoSingleton<CharManager>.instance.UnLoad();
        MonoSingleton<SpawnObjectManager>.instance.DeleteAllObject();
        MonoSingleton<SpawnObjectManager>.instance.UnLoad();

        // The scene change is requested only after every unload call above has run.
        MonoSingleton<SR_SceneManager>.instance.ChangeScene(SR_SceneManager.E_TYPE.EmptyScene);
    }

    #endregion
    #region private

    #endregion
    #region define

    #endregion
}
