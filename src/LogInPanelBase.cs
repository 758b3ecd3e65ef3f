/*
 * Builds login-screen panels from prefabs. InstantiatePanel loads the named prefab from the login
 * panel folder and adds it as a child of the given parent. It calls the subclass onInit with that
 * parent, not the new panel, and then deactivates the panel. It returns null if the prefab fails
 * to load or lacks a T component.
 */
using UnityEngine;

public class LogInPanelBase : CachingMonoBehaviour
{
    protected static T InstantiatePanel<T>(GameObject goPanel, string strFileName) where T : LogInPanelBase
    {
        T component = null;

        GameObject solaPrefab = SR_Global.Resource_Load_Prefab(string.Format("Prefab/UI/Login/Panel/{0}", strFileName), true, false) as GameObject;
        if (solaPrefab != null)
        {
            GameObject prefab = NGUITools.AddChild(goPanel, solaPrefab);
            prefab.name = strFileName;
            component = prefab.GetComponent<T>();
            if (component != null)
            {
                component.onInit(goPanel);
            }
            prefab.SetActive(false);
        }

        return component;
    }

    protected virtual void onInit(GameObject goPanel)
    {
    }
}
