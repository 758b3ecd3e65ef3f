/*
 * Pools instantiated character sprite packs per character id. Next to each pool it tracks a
 * cinematic battle-cry effect prefab that can be loaded ahead of time and then used once. All
 * public entry points are static and go to one manager object that checkThis creates lazily: Get
 * and the shader and texture getters create it on demand, while Preload, UnGet, Attach and the
 * effect calls do nothing until it exists. Each id maps to a SpriteLib holding the source prefab,
 * its linker and a queue of idle packs. Source prefabs are cached by prefab name, so ids that
 * share a prefab load it once. The effective battle-cry flag is recomputed when a stage loads and
 * when the option popup closes, and it decides whether effect prefabs load at once or stay
 * pending.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SpriteDataPackMgr : CachingMonoBehaviour
{
    /// <summary>
    /// Single manager instance behind the static API; checkThis sets it and UnLoad clears it.
    /// </summary>
    static private SpriteDataPackMgr This = null;
    private Shader _spriteCharShader;
    private Texture2D _spriteCharZombieTex;
    /// <summary>
    /// Source prefabs keyed by prefab name, including null results from failed loads, so each name
    /// is looked up at most once per manager.
    /// </summary>
    private Dictionary<string, GameObject> _dicSpritePrefab = new Dictionary<string, GameObject>();
    /// <summary>
    /// Per-character libraries keyed by PID; a PID gets an entry only after its prefab was found.
    /// </summary>
    private Dictionary<int, SpriteLib> _dicSpriteLib = new Dictionary<int, SpriteLib>();
    /// <summary>
    /// The option setting combined with the current map's mode; see setUseCineBattleCryFlag.
    /// </summary>
    private bool _useCineBattleCryInGame;

    private class SpriteLib
    {

        /// <summary>
        /// Tracks one character's battle-cry effect through three states: nothing requested,
        /// requested but not loaded (isReqLoad true, prefabEfx null), and loaded. It is a struct
        /// held in a field, so its methods must be called on the field itself; calling them on a
        /// local copy would leave the stored state unchanged.
        /// </summary>
        private struct CineBattleCryData
        {
            private bool isReqLoad;
            private bool isMotionValid;
            private GameObject prefabEfx;

            public void Clear()
            {
                isReqLoad = false;
                isMotionValid = false;
                prefabEfx = null;
            }

            /// <summary>
            /// Motion validity is recorded even when no prefab name is passed, so a later
            /// PreloadEfx still knows whether the character has the cinematic motion.
            /// </summary>
            public void SetData(bool bValidMotion, string charPrefabName, bool useCineBattleCry)
            {
                isMotionValid = bValidMotion;
                if (charPrefabName != null) {
                    PreloadEfx(charPrefabName, useCineBattleCry);
                }
            }

            /// <summary>
            /// Without the cinematic motion nothing is requested. With it the request is
            /// remembered, but the prefab loads only if the effect is currently enabled; otherwise
            /// it waits for OnUseCineBattleCryOptionChanged.
            /// </summary>
            public void PreloadEfx(string charPrefabName, bool useCineBattleCry)
            {
                if (!isMotionValid) {
                    return;
                }
                isReqLoad = true;
                if (useCineBattleCry) {
                    CineBattleCryEfxMgr.Preload();
                    loadEfx(charPrefabName);
                }
            }

            private void loadEfx(string charPrefabName)
            {
                prefabEfx = LoadCharCineBattleCryEfx(charPrefabName);
                isReqLoad = false;
            }

            public bool IsEnableCineBattleCry()
            {
                return prefabEfx != null;
            }

            /// <summary>
            /// Loads a pending request when the option is switched on. Example: preloaded while the
            /// option was off, isReqLoad is true and prefabEfx is null, so this call loads the
            /// prefab and returns true if it was found.
            /// </summary>
            public bool OnUseCineBattleCryOptionChanged(string charPrefabName)
            {
                if (isReqLoad && prefabEfx == null) {
                    loadEfx(charPrefabName);
                }
                return IsEnableCineBattleCry();
            }

            /// <summary>
            /// Uses up the loaded prefab: an instance is created from it and both fields are reset,
            /// so each preload serves one play.
            /// </summary>
            public CineBattleCryEfxInst UseCineBattleCryEfx()
            {
                CineBattleCryEfxInst efxInst = CineBattleCryEfxInst.Create(prefabEfx);
                prefabEfx = null;
                isReqLoad = false;
                return efxInst;
            }

            public void SkipCineBattleCryEfx()
            {
                isReqLoad = false;
                prefabEfx = null;
            }
        }

        public string prefabName;
        public SpriteLinker spriteLinker;
        public GameObject prefab;
        private CineBattleCryData cineBattleCryData;
        /// <summary>
        /// Idle packs ready for reuse; Preload seeds one and UnGet returns packs here.
        /// </summary>
        public Queue<SpriteDataPack> queReusable;

        public SpriteLib(string rscName, SpriteLinker linker, GameObject goPrefab)
        {
            this.prefabName = rscName;
            this.spriteLinker = linker;
            this.prefab = goPrefab;
            cineBattleCryData.Clear();
            queReusable = new Queue<SpriteDataPack>();
        }

        /// <summary>
        /// Instantiates the prefab and wraps it in a pack; if wrapping fails, the new object is
        /// destroyed at once. With no prefab, nothing is instantiated and null is returned.
        /// </summary>
        private SpriteDataPack createSpriteDatapack(Shader shader4Sprite, Texture2D zombieTex, bool bLobbyChar)
        {
            SpriteDataPack sdp = null;
            if (this.prefab != null)
            {
                GameObject go = UnityEngine.Object.Instantiate(this.prefab) as GameObject;
                if (SpriteDataPack.CreateSpriteDataPack(go.transform, this.spriteLinker, shader4Sprite, zombieTex, bLobbyChar, out sdp) == false)
                {
                    UnityEngine.Object.DestroyImmediate(go);
                    go = null;
                }
            }
            return sdp;
        }

        /// <summary>
        /// Builds one pack in advance, parents it under the manager, hides it and queues it, so the
        /// first Get needs no instantiation. The battle-cry data is set only when that pack was
        /// built, and the prefab name is passed only when an effect load was requested.
        /// </summary>
        public void Preload(Transform trMgr, Shader shader4Sprite, Texture2D zombieTex, bool bReqLoadBattleCryEfx, bool useCineBattleCry)
        {
            SpriteDataPack sdp = createSpriteDatapack(shader4Sprite, zombieTex, false);
            if (sdp != null)
            {
                sdp.SetParent(trMgr);
                sdp.SetActive(false);
                this.queReusable.Enqueue(sdp);
                cineBattleCryData.SetData(sdp.Anim_IsValid(SpriteAniName.E_TYPE.BattleCryCine), bReqLoadBattleCryEfx ? prefabName : null, useCineBattleCry);
            }
        }

        public void PreloadBattleCryEfx(bool useCineBattleCry)
        {
            cineBattleCryData.PreloadEfx(prefabName, useCineBattleCry);
        }

        /// <summary>
        /// Reuses the oldest idle pack if there is one, otherwise instantiates a new one;
        /// bLobbyChar affects only newly created packs.
        /// </summary>
        public SpriteDataPack Get(Shader shader4Sprite, Texture2D texZombie, bool bLobbyChar)
        {
            SpriteDataPack sdp = null;
            if (queReusable.Count > 0)
            {
                sdp = queReusable.Dequeue();
            }
            else
            {
                sdp = createSpriteDatapack(shader4Sprite, texZombie, bLobbyChar);
            }
            return sdp;
        }

        /// <summary>
        /// SetUnuse moves the pack under trParent before it rejoins the pool.
        /// </summary>
        public void UnGet(SpriteDataPack sdp, Transform trParent)
        {
            sdp.SetUnuse(trParent);
            queReusable.Enqueue(sdp);
        }

        public bool IsEnableCineBattleCry()
        {
            return cineBattleCryData.IsEnableCineBattleCry();
        }

        /// <summary>
        /// With the effect off this returns false without touching the pending state, so a request
        /// survives until the effect is enabled again.
        /// </summary>
        public bool OnUseCineBattleCryOptionChanged(bool useCineBattleCry)
        {
            return useCineBattleCry ? cineBattleCryData.OnUseCineBattleCryOptionChanged(prefabName) : false;
        }

        public CineBattleCryEfxInst UseCineBattleCryEfx()
        {
            return cineBattleCryData.UseCineBattleCryEfx();
        }

        public void SkipCineBattleCryEfx()
        {
            cineBattleCryData.SkipCineBattleCryEfx();
        }

        /// <summary>
        /// Only drops references and empties the pool.
        /// </summary>
        public void CleanUp()
        {
            this.spriteLinker = null;
            this.prefab = null;
            cineBattleCryData.Clear();
            this.queReusable.Clear();
        }
    }

    //-----------------------------------------------------------------------------

    static public Shader LoadCharSpriteShader()
    {
        return Shader.Find("SR/SpriteCharUnlit");
    }


    //-----------------------------------------------------------------------------

    static public GameObject LoadCharSpritePrefab(string prefabName)
    {
        StringBuilder strBld = new StringBuilder();
        // Example: prefab name "Hero" gives the path "Prefab/Char_3D/Hero/Hero".
        strBld.AppendFormat("Prefab/Char_3D/{0}/{0}", prefabName);

        GameObject prefabInst = SR_Global.Resource_Load_Prefab(strBld.ToString(), true, false) as GameObject;
        return prefabInst;
    }

    /// <summary>
    /// If the loaded asset carries a SpriteLinker, the linker's prefab is returned and the linker
    /// is handed out. Otherwise the loaded asset itself is returned with a null linker.
    /// </summary>
    static public GameObject LoadCharSpritePrefab(string prefabName, out SpriteLinker spriteLinker)
    {
        spriteLinker = null;
        GameObject prefab = LoadCharSpritePrefab(prefabName);
        if (prefab != null)
        {
            spriteLinker = prefab.GetComponent<SpriteLinker>();
            if (spriteLinker != null)
            {
                prefab = spriteLinker.prefab;
            }
        }
        return prefab;
    }

    static private GameObject LoadCharCineBattleCryEfx(string prefabName)
    {
        StringBuilder strBld = new StringBuilder();
        // Example: prefab name "Hero" gives "Prefab/Char_3D/Hero/CineBattleCry", in the same
        // folder as the sprite prefab.
        strBld.AppendFormat("Prefab/Char_3D/{0}/CineBattleCry", prefabName);

        GameObject prefabInst = SR_Global.Resource_Load_Prefab(strBld.ToString(), true, false) as GameObject;
        return prefabInst;
    }

    /// <summary>
    /// Loaded on first read and reused afterwards; OnDestroy clears it.
    /// </summary>
    private Shader spriteCharShader
    {
        get
        {
            if (_spriteCharShader == null)
            {
                _spriteCharShader = LoadCharSpriteShader();
            }
            return _spriteCharShader;
        }
    }

    private Texture2D spriteCharZombieTex
    {
        get
        {
            if (_spriteCharZombieTex == null)
            {
                _spriteCharZombieTex = SR_Global.Resource_Load_Texture2D("Prefab/Effect/Char/Zombie");
            }
            return _spriteCharZombieTex;
        }
    }

    /// <summary>
    /// Releases the cached assets and empties both maps; SpriteLib.CleanUp runs for each library
    /// before its map is cleared.
    /// </summary>
    protected override void OnDestroy()
    {
        _spriteCharShader = null;
        _spriteCharZombieTex = null;
        Util.DicDeleteAll(ref _dicSpritePrefab);
        if (_dicSpriteLib != null)
        {
            foreach (KeyValuePair<int, SpriteLib> kv in _dicSpriteLib)
            {
                kv.Value.CleanUp();
            }
            _dicSpriteLib.Clear();
            _dicSpriteLib = null;
        }
        base.OnDestroy();
    }
    
    /// <summary>
    /// Creates the manager object on first use. DontDestroyOnLoad keeps it, its cached prefabs and
    /// its pooled packs across scene loads until UnLoad destroys it.
    /// </summary>
    private static bool checkThis()
    {
        if (This == null)
        {
            GameObject go = new GameObject("__SpriteDataPackMgr__");
            DontDestroyOnLoad(go);
            This = go.AddComponent<SpriteDataPackMgr>();
            This.cachingTR.localPosition = Vector3.zero;
        }

        return This != null;
    }

    //-----------------------------------------------------------------------------

    static public Shader GetSpriteShader()
    {
        // Falls back to loading the shader directly when no manager is available.
        return checkThis() ? This.spriteCharShader : LoadCharSpriteShader();
    }

    static public Texture2D GetSpriteZombieTexture()
    {
        return checkThis() ? This.spriteCharZombieTex : null;
    }

    /// <summary>
    /// Destroying the game object leads Unity to call OnDestroy, which releases the caches; the
    /// effect manager is unloaded even when no manager existed.
    /// </summary>
    static public void UnLoad()
    {
        if (This != null)
        {
            UnityEngine.Object.Destroy(This.cachingGO);
            This = null;
        }
        CineBattleCryEfxMgr.UnLoad();
    }

    static public void OnLoadStageObject()
    {
        if (checkThis())
        {
            This.onLoadStageObject();
        }
    }

    /// <summary>
    /// Unlike Get, this does not create the manager, so preloading before the manager exists has no
    /// effect.
    /// </summary>
    static public void Preload(Info_Char.Master_Char masterChar, bool bLoadCineBattleCryEfx)
    {
        if (This != null)
        {
            This.preloadData(masterChar, bLoadCineBattleCryEfx);
        }
    }

    /// <summary>
    /// An unknown PID yields null and nothing is stored, so the lookup repeats on the next request.
    /// </summary>
    private SpriteLib createSpriteLib(int iPID)
    {
        SpriteLib spriteLib = null;
        Info_Char.Master_Char masterChar;
        if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out masterChar))
        {
            spriteLib = createSpriteLib(masterChar);
        }
        return spriteLib;
    }

    /// <summary>
    /// Same linker redirection as the static LoadCharSpritePrefab, but the loaded asset is cached
    /// by name first.
    /// </summary>
    private GameObject getSpritePrefab(string prefabName, out SpriteLinker spriteLinker)
    {
        GameObject prefab;
        if (_dicSpritePrefab.TryGetValue(prefabName, out prefab) == false)
        {
            prefab = LoadCharSpritePrefab(prefabName);
            _dicSpritePrefab.Add(prefabName, prefab);
        }
        spriteLinker = null;
        if (prefab != null)
        {
            spriteLinker = prefab.GetComponent<SpriteLinker>();
            if (spriteLinker != null)
            {
                prefab = spriteLinker.prefab;
            }
        }
        return prefab;
    }

    /// <summary>
    /// Only a library with a prefab is stored; Dictionary.Add throws if the PID is already present,
    /// so callers check the map first.
    /// </summary>
    private SpriteLib createSpriteLib(Info_Char.Master_Char masterChar)
    {
        SpriteLib spriteLib = null;
        SpriteLinker spriteLinker;
        GameObject prefabRsc = getSpritePrefab(masterChar.PrefabName, out spriteLinker);
        if (prefabRsc != null)
        {
            spriteLib = new SpriteLib(masterChar.PrefabName, spriteLinker, prefabRsc);
            _dicSpriteLib.Add(masterChar.PID, spriteLib);
        }
        return spriteLib;
    }

    /// <summary>
    /// An existing library only receives its effect request. A new one is created and preloaded
    /// with one idle pack plus the effect data in the same step.
    /// </summary>
    private void preloadData(Info_Char.Master_Char masterChar, bool bLoadCineBattleCryEfx)
    {
        SpriteLib spriteLib;
        if (_dicSpriteLib.TryGetValue(masterChar.PID, out spriteLib) == true)
        {
            if (bLoadCineBattleCryEfx)
            {
                spriteLib.PreloadBattleCryEfx(_useCineBattleCryInGame);
            }
        }
        else
        {
            spriteLib = createSpriteLib(masterChar);
            if (spriteLib != null)
            {
                spriteLib.Preload(this.cachingTR, this.spriteCharShader, this.spriteCharZombieTex, bLoadCineBattleCryEfx, _useCineBattleCryInGame);
            }
        }
    }

    /// <summary>
    /// Creates the library on demand for an unknown PID, then takes a pack from its pool and
    /// attaches it to trParent through SetUse.
    /// </summary>
    private SpriteDataPack getData(int iPID, Transform trParent)
    {
        SpriteDataPack sdp = null;
        SpriteLib spriteLib;
        if (_dicSpriteLib.TryGetValue(iPID, out spriteLib) == false)
        {
            spriteLib = createSpriteLib(iPID);
        }
        if (spriteLib != null)
        {
            sdp = spriteLib.Get(this.spriteCharShader, this.spriteCharZombieTex, false);
            if (sdp != null)
            {
                sdp.SetUse(trParent);
            }
        }
        return sdp;
    }

    /// <summary>
    /// Null packs and PIDs with no library are ignored; otherwise the pack goes back under the
    /// manager's transform and into the pool.
    /// </summary>
    private void ungetData(int iPID, SpriteDataPack sdp)
    {
        if (sdp == null)
        {
            return;
        }
        SpriteLib spriteLib;
        if (_dicSpriteLib.TryGetValue(iPID, out spriteLib) == true)
        {
            spriteLib.UnGet(sdp, cachingTR);
        }
    }

    /// <summary>
    /// False when the effect is disabled for this stage, when the PID has no library, or when no
    /// prefab is loaded for it.
    /// </summary>
    private bool isExistCineBattleCryEfxData(int iPID)
    {
        bool isExist = false;
        SpriteLib spriteLib;
        if (_useCineBattleCryInGame)
        {
            if (_dicSpriteLib.TryGetValue(iPID, out spriteLib))
            {
                isExist = spriteLib.IsEnableCineBattleCry();
            }
        }
        return isExist;
    }

    private void onLoadStageObject()
    {
        setUseCineBattleCryFlag(MonoSingleton<Info_Manager>.instance.Option.useCineBattleCry);
    }

    /// <summary>
    /// Both the option and the map mode must allow the effect. Example: the option is on but the
    /// map's mode is not playable, so the flag is false.
    /// </summary>
    private void setUseCineBattleCryFlag(bool useFlagByOption)
    {
        _useCineBattleCryInGame = useFlagByOption && MonoSingleton<Info_Manager>.instance.Map.IsCineBattleCryPlayableMode();
    }

    /// <summary>
    /// Libraries are notified only when the effective flag actually changes. Example: it goes from
    /// false to true and two of three libraries load a prefab, so numPlayableData is 2 and the
    /// effect manager is told true; a change to false always reports false.
    /// </summary>
    private void onUseCineBattleCryOptionChanged(bool useFlagByOption)
    {
        bool useCineBattleCryOrg = _useCineBattleCryInGame;
        setUseCineBattleCryFlag(useFlagByOption);

        if (_useCineBattleCryInGame == useCineBattleCryOrg)
        {
            return;
        }
        int numPlayableData = 0;
        foreach (KeyValuePair<int, SpriteLib> kv in _dicSpriteLib)
        {
            if (kv.Value.OnUseCineBattleCryOptionChanged(_useCineBattleCryInGame))
            {
                ++numPlayableData;
            }
        }
        CineBattleCryEfxMgr.OnOptionPopupClosed(_useCineBattleCryInGame && numPlayableData > 0);
    }

    /// <summary>
    /// Playing uses up the library's loaded prefab and hands the instance to the effect manager; if
    /// no instance comes back, nothing plays. Skipping discards both the loaded prefab and the
    /// pending request, so a later option change does not load it again.
    /// </summary>
    private void playCineBattleCryEfx(ICharObj charObj, bool bPlayCineBattleCryEfx)
    {
        SpriteLib spriteLib;
        if (!_dicSpriteLib.TryGetValue(charObj.GetPID(), out spriteLib))
        {
            return;
        }
        if (bPlayCineBattleCryEfx)
        {
            CineBattleCryEfxInst efxInst = spriteLib.UseCineBattleCryEfx();
            if (efxInst == null)
            {
                return;
            }
            CineBattleCryEfxMgr.PlayCineBattleCryEfx(charObj, efxInst);
        }
        else
        {
            spriteLib.SkipCineBattleCryEfx();
        }
    }

    /// <summary>
    /// The only public entry besides the shader and texture getters that creates the manager; it
    /// returns null when the PID has no usable prefab.
    /// </summary>
    static public SpriteDataPack Get(int iPID, Transform trParent)
    {
        if (This == null)
        {
            checkThis();
        }
        return (This != null) ? This.getData(iPID, trParent) : null;
    }

    static public void UnGet(int iPID, SpriteDataPack sdp)
    {
        if (This != null)
        {
            This.ungetData(iPID, sdp);
        }
    }

    /// <summary>
    /// Does nothing without a manager, and the transform then keeps its current parent.
    /// </summary>
    static public void Attach(Transform tr)
    {
        if (This != null)
        {
            tr.SetParent(This.cachingTR);
        }
    }

    static public bool IsExistCineBattleCryEfxData(int iPID)
    {
        return This != null ? This.isExistCineBattleCryEfxData(iPID) : false;
    }

    static public void OnOptionPopupClosed(bool useCineBattleCry)
    {
        if (This != null)
        {
            This.onUseCineBattleCryOptionChanged(useCineBattleCry);
        }
    }

    static public void PlayCineBattleCryEfx(ICharObj charObj, bool bPlayCineBattleCryEfx)
    {
        if (This != null)
        {
            This.playCineBattleCryEfx(charObj, bPlayCineBattleCryEfx);
        }
    }
}
