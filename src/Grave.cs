/*
 * Shows a grave where a character died and runs the dead character's fade-out before the grave
 * sprite appears. SetData copies the character's placement, keeps the sprite at alpha 0 and starts
 * one of two fade paths; both end in ShowGrave, which fades the sprite in. ClearData reverses
 * this: it hands back any sprite data still held by an unfinished fade-out and deactivates the
 * grave so the pool can reuse it.
 */
using System.Collections;
using UnityEngine;

public class Grave : CachingMonoBehaviour {
    public struct DeadCharData {
        public bool bPlayer;
        public ICharObj charObj;
        public SpriteCharOutBase fadeOut;

        public void CleanUp() {
            charObj = null;
            fadeOut = null;
        }
    }

	[SerializeField]	private tk2dSprite  _sprite;
    [SerializeField]    private GameObject  _goDeadEfx;
    private DeadCharData                    _deadChar = new DeadCharData();
	[SerializeField]	private float		shadowWidth = 100;

    public ICharObj DeadCharObj {
        get { return _deadChar.charObj; }
    }
    
    void Awake()
    {
		ShadowSimple.CreateShadowSimple(cachingTR, shadowWidth);
    }

    /// <summary>
    /// Stops a fade-out that is still running when the grave is deactivated.
    /// </summary>
    void OnDisable()
    {
        if(_deadChar.fadeOut != null)
        {
            _deadChar.fadeOut.CleanUp();
            _deadChar.fadeOut = null;
        }
    }

    protected override void OnDestroy()
    {
        _deadChar.CleanUp();
        base.OnDestroy();
    }

    public bool IsOwnerChar(ICharObj deadChar)
    {
        return _deadChar.charObj == deadChar;
    }

	public void SetData(ICharObj deadChar, bool isDeadCharPlayer)
    {
		SetActive(true);

		Transform trObjPos = deadChar.trCharObj;
        _deadChar.charObj = deadChar;
        _deadChar.bPlayer = isDeadCharPlayer;

		
        // The grave stays invisible until ShowGrave fades it in.
        float targetAlpha = 0;

		TriggerManager.instance.Create_GraveObject(deadChar as Char);
		
        Transform trGrave = cachingTR;
		trGrave.localPosition = trObjPos.localPosition;
		trGrave.localScale = trObjPos.localScale;
		cachingGO.name = trObjPos.name;

		if (_sprite != null) {
			_sprite.SetSprite(isDeadCharPlayer ? "Grave_01" : "Grave_02");
			Color col = _sprite.color;
			col.a = targetAlpha;
			_sprite.color = col;
		}

        // Slow-ending deaths fade the character sprite here. Otherwise a dead-out object is
        // created, and when none can be made the grave appears at once.
        if (deadChar.CheckUseEndingSlowDead())
        {
            var fadeOut = SpriteCharFadeOut.Create(deadChar);
            _deadChar.fadeOut = fadeOut;
            StartCoroutine(co_DeadCharFadeOut(fadeOut));
        }
        else
        {
            _deadChar.fadeOut = SpriteCharDeadOut.Create(deadChar, onCharDeadOutDone);
            if (_deadChar.fadeOut == null)
            {
                onCharDeadOutDone();
            }
            StartCoroutine(co_CreateDeadCharFadeOut(deadChar));
        }
    }

    IEnumerator co_CreateDeadCharFadeOut(ICharObj deadChar)
    {
        var stageMgr = StageManager.instance;
        // Waits one fixed step at a time for the stage's slow ending to finish before the death
        // effects play.
        while (stageMgr.isEndingSlow)
        {
            yield return new WaitForFixedUpdate();
        }

        CharEffectInstMgr.UseEffect_CardDead(deadChar);

        var charDeadOutEfx = _deadChar.fadeOut as SpriteCharDeadOut;
        if(charDeadOutEfx != null)
        {
            charDeadOutEfx.PlayDeadOutEfx();
        }
    }

    IEnumerator co_DeadCharFadeOut(SpriteCharFadeOut fadeOut)
    {
        yield return new WaitForSeconds(0.5f);

        if (_goDeadEfx != null)
            _goDeadEfx.SetActive(true);

        if (fadeOut != null)
        {
            while (true)
            {
                yield return new WaitForEndOfFrame();

                // At each end of frame alpha drops by 0.025 until DecAlpha reports done.
                if (fadeOut.DecAlpha(0.025f))
                {
                    _deadChar.fadeOut = null;
                    break;
                }
            }
        }

        ShowGrave();
    }

    void onCharDeadOutDone()
    {
        _deadChar.fadeOut = null;
        ShowGrave();
    }

    void ShowGrave()
    {
        // A grave cleared before its fade-out finished is inactive, and Unity cannot start a
        // coroutine on an inactive object.
        if (activeSelf && _sprite != null)
        {
            StartCoroutine(co_GraveFadeIn());
        }
    }

    IEnumerator co_GraveFadeIn()
    {
        var col = _sprite.color;
        float fAlpha = 0f;
        // Alpha rises 0.1 every 0.1 seconds, so the fade-in takes about one second; the clamp
        // keeps alpha within 0 to 1.
        float da = 0.1f;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            fAlpha += da;
            col.a = Mathf.Clamp(fAlpha, 0f, 1f);
            _sprite.color = col;

            if (fAlpha >= 1f)
                break;
        }
    }

    public SpriteDataPack ClearData()
    {
        SpriteDataPack pack = null;

        if (_deadChar.fadeOut != null)
        {
            // The pack is taken before CleanUp nulls fadeOut. That nulling also means the
            // SetActive(false) below triggers OnDisable without cleaning up the fade-out whose
            // pack was handed over.
            pack = _deadChar.fadeOut.HandOverSpriteDataPack();
        }

        //Char 쪽 처리.
		
		TriggerManager.instance.Delete_GraveObject(_deadChar.charObj as Char);
		_deadChar.CleanUp();

        if (_goDeadEfx != null)
            _goDeadEfx.SetActive(false);

        SetActive(false);

        return pack;
    }
}
