/*
 * Wraps an instantiated sprite prefab so that it can be handed to a character and taken back
 * again. Create builds an instance only when a SpriteInfo, an Animation and a SpriteAnimator can
 * all be found or made. Otherwise it destroys the copy and returns null. Reuse and Unuse work as a
 * pair: one attaches the instance to an owner and the other parks it under a manager.
 */
using UnityEngine;

public class SpriteDataPackVariation : SpriteDataPack
{
    private GameObject _gameObject;
    private Transform _transform;

    /// <summary>
    /// Private, so instances come only from Create. The transform is cached once for Reuse and
    /// Unuse.
    /// </summary>
    private SpriteDataPackVariation(GameObject goInst, SpriteInfo si, SpriteAnimator sa, Animation anim, SpriteLinker spriteLinker, Shader shader4Sprite, Texture2D texZombie)
        : base(si, sa, anim, spriteLinker, shader4Sprite, texZombie, false)
    {
        _gameObject = goInst;
        _transform = goInst.transform;
    }

    public GameObject gameObject { get { return _gameObject; } }
    public Transform transform { get { return _transform; } }
    // The CharEffectLinker.MUTATION_TYPE this variation was created for.
    public int mutationType { get; set; }

    //-----------------------------------------------------------------------------

    static public SpriteDataPackVariation Create(GameObject prefab)
    {
        SpriteLinker spriteLinker = prefab.GetComponent<SpriteLinker>();
        if (spriteLinker != null)
        {
            // A SpriteLinker on the given prefab redirects to its own prefab. If that target is
            // null, null is returned before anything is instantiated.
            prefab = spriteLinker.prefab;
            if (prefab == null)
            {
                return null;
            }
        }

        SpriteDataPackVariation sdpNew = null;
        GameObject goInst = UnityEngine.Object.Instantiate(prefab) as GameObject;
        SpriteInfo si = goInst.GetComponent<SpriteInfo>();
        if (si == null)
        {
            // SpriteInfo may sit on the root or on any child.
            si = goInst.GetComponentInChildren<SpriteInfo>();
        }
        if (si != null)
        {
            Animation animation = goInst.GetComponentInChildren<Animation>();
            if (animation != null)
            {
                SpriteAnimator sa = SpriteAnimator.CreateSpriteAnimator(si, spriteLinker, animation);
                if (sa != null)
                {
                    Shader shaderSprite = SpriteDataPackMgr.GetSpriteShader();
                    Texture2D zombieTex = SpriteDataPackMgr.GetSpriteZombieTexture();
                    sdpNew = new SpriteDataPackVariation(goInst, si, sa, animation, spriteLinker, shaderSprite, zombieTex);

                    animation.playAutomatically = false; 
                }
            }
        }
        // Any missing piece leaves sdpNew null, so the copy is destroyed instead of being left in
        // the scene.
        if (sdpNew == null)
        {
            UnityEngine.Object.Destroy(goInst);
            goInst = null;
        }
        return sdpNew;
    }

    public override void Destroy()
    {
        // Cached references are cleared before the base teardown runs.
        _gameObject = null;
        _transform = null;
        base.Destroy();
    }

    public override void SetActive(bool bActive)
    {
        _gameObject.SetActive(bActive);
    }

    public void Reuse(SpriteChar ownerCharSprite, Transform trParent)
    {
        SetActive(true);
        _transform.parent = trParent;
        // Local pose is reset so the instance sits at the new parent's origin whatever its
        // previous placement.
        _transform.localPosition = Vector3.zero;
        _transform.localRotation = Quaternion.identity;
        _transform.localScale = Vector3.one;
        Anim_SetListener(ownerCharSprite);
    }

    public void Unuse(Transform trMgr)
    {
        // The instance is moved under the manager before it is deactivated and its listener is
        // cleared.
        _transform.parent = trMgr;
        SetActive(false);
        Anim_SetListener(null);
    }
}
