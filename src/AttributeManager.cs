/*
 * Drives AttributeUpdater once per frame from this component's Unity Update.
 */
using UnityEngine;

public class AttributeManager : MonoSingleton<AttributeManager> {

    private void Update()
    {
        Singleton<AttributeUpdater>.instance.Update();
    }

}
