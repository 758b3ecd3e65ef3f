/*
 * Swaps or retextures the materials on a set of renderers according to a name-keyed link list, and
 * lazily loads a character prefab by name through SpriteDataPackMgr. ReplaceMaterials indexes the
 * links by name and matches each renderer material by its name with the Unity instance suffix
 * removed. It then writes the edited array back to the renderer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 3D 캐릭터를 구성하는데 외부에서 Prefab을 받은 경우
/// 해당 Prefab의 material이나 texture를 연결하는데 사용한다.
/// </summary>
public class SpriteLinker : MonoBehaviour {
    [Serializable]
    public class LinkInfo
    {
        [ReadOnlyString("name")] public string name = string.Empty;
        [ReadOnlyObject("mtrl")] public Material mtrl;
        [ReadOnlyObject("tex")] public Texture2D tex;
    }

    [HideInInspector] public string prefabName;
    [HideInInspector] public List<LinkInfo> linkInfos;
    [HideInInspector] public List<SpriteInfo.MOTION_DATA> motionTable;

    private GameObject _prefab;
    
    public GameObject prefab
    {
        get
        {
            // The load runs only while nothing is cached and a name is set; if the loader returns
            // null, the next access tries again.
            if (_prefab == null && prefabName.Length > 0)
                _prefab = SpriteDataPackMgr.LoadCharSpritePrefab(prefabName);
                
            return _prefab;
        }
    }



    public void ReplaceMaterials(Renderer[] renderers)
    {
        if(linkInfos == null || linkInfos.Count == 0)
        {
            return;
        }

        Dictionary<string, LinkInfo> linkDic = new Dictionary<string, LinkInfo>();
        foreach(SpriteLinker.LinkInfo info in linkInfos)
        {
            // When several links share a name, the first one in the list wins.
            if (!linkDic.ContainsKey(info.name))
            {
                linkDic.Add(info.name, info);
            }
        }

        foreach (Renderer r in renderers)
        {
            Renderer renderer = r as Renderer;

            Material[] oldMaterialArray = renderer.materials;
            if (oldMaterialArray != null)
            {
                int nLength = oldMaterialArray.Length;
                for (int i = 0; i < nLength; i++)
                {
                    string oldMaterialName = oldMaterialArray[i].name;
                    // Materials read through Renderer.materials are per-renderer copies named with
                    // a trailing " (Instance)", so "Body (Instance)" is cut to "Body" before the
                    // lookup.
                    int lastIndexInstance = oldMaterialName.LastIndexOf(" (Instance)");
                    if(lastIndexInstance >= 0)
                    {
                        oldMaterialName = oldMaterialName.Substring(0, lastIndexInstance);
                    }
                    LinkInfo linkInfo;
                    bool isSuccess = linkDic.TryGetValue(oldMaterialName, out linkInfo);

                    if (isSuccess)
                    {
                        // A linked material takes priority and replaces the slot with a new copy;
                        // only without one is the texture put on the existing material, and with
                        // neither set the slot is left as is.
                        if (linkInfo.mtrl != null)
                        {
                            oldMaterialArray[i] = Material.Instantiate(linkInfo.mtrl) as Material;
                        }
                        else if (linkInfo.tex != null)
                        {
                            oldMaterialArray[i].mainTexture = linkInfo.tex;
                        }
                    }
                }
            }
            // The array is a copy, so the edits take effect only once it is assigned back.
            renderer.materials = oldMaterialArray;
        }
    }
}
