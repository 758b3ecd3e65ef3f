/*
 * Animates the boss damage area in one of two modes chosen in Init. Raid mode shows accumulated
 * damage: a counter label plus two stacked sliders, where each bar covers _GaugeDamageMax of
 * damage and the front and back bars swap, with a new color, each time one empties. Other modes
 * show the boss's remaining HP on one slider, draining from the previous value to the current one.
 * Both modes animate in a coroutine at a fixed speed. Each AddDamage or SetHP call restarts it,
 * and enabling the object resumes it if raid damage is still pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_InGameUI_Raid_Boss_Damage : CachingMonoBehaviour
{
    [SerializeField]
    private TweenCount Label_Damage = null;

    [SerializeField]
    private UISlider Slider_1 = null;

    [SerializeField]
    private UISlider Slider_2 = null;

    [SerializeField]
    private List<Color> _AkaColorList = new List<Color>();

    [SerializeField]
    private Color _BossHPColorFront = Color.red;

    [SerializeField]
    private Color _BossHPColorBack = Color.black;

    [SerializeField]
    private int _GaugeDamageMax = 10000;

    [SerializeField]
    private float _GaugeAniTime = 0.5f;

    private AKA_BOSS_DAMAGE _akaBossDamage;

    private BOSS_HP _bossHP;

    /// <summary>
    /// The higher depth is kept for the front (current) slider and the lower one for the back
    /// (next) slider.
    /// </summary>
    private int _currSliderDepth;
    private int _nextSliderDepth;

    private UISlider _currSlider;
    private UISlider _nextSlider;

    private int _iNextColorIndex;

    private float _fGaugeAniSpeed = 1f;

    private delegate System.Collections.IEnumerator FuncUpdateGauge();
    private FuncUpdateGauge _funcUpdateGauge;

    public void Init()
    {
        _currSliderDepth = Slider_1.foregroundWidget.depth;
        _nextSliderDepth = Slider_2.foregroundWidget.depth;

        // Gives the current slider the higher depth; for example, depths 5 and 10 are swapped so
        // Slider_1 draws at 10 above Slider_2 at 5.
        if( _currSliderDepth < _nextSliderDepth)
        {
            int change = _currSliderDepth;
            _currSliderDepth = _nextSliderDepth;
            _nextSliderDepth = change;

            Slider_1.foregroundWidget.depth = _currSliderDepth;
            Slider_2.foregroundWidget.depth = _nextSliderDepth;
        }

        _currSlider = Slider_1;
        _nextSlider = Slider_2;

        _iNextColorIndex = 0;

        // _GaugeDamageMax 만큼에 대한 연출속도를 결정한다
        _fGaugeAniSpeed = _GaugeDamageMax / Mathf.Max(0.01f, _GaugeAniTime);

        Info_Manager infoMng = MonoSingleton<Info_Manager>.instance;

        int uiTextDamage = 0;
        if (infoMng.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.RAID))
        {
            // 아카시스식 (데미지 양을 표현)
            _akaBossDamage.Init( _GaugeDamageMax );
            // Set once here, so later AddDamage and SetHP calls start the coroutine that matches
            // the mode.
            _funcUpdateGauge = co_UpdateAkaGauge;
        
            setAkaSliderColor(_currSlider);
            setAkaSliderColor(_nextSlider);
        }
        else
        {
            // 보스체력식 (남은 체력을 표현)
            float max = 0f;
            float curr = 0f;
            if (infoMng.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON))
            {
                max = infoMng.GuildJourney.GetMonsterInitHpSum();
                curr = infoMng.GuildJourney.GetMonsterCurrHpSum();
            }
            else if(infoMng.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND))
            {
                max = curr = MonoSingleton<CharManager>.instance.GetBossMonsterHP();
            }

            // A max of zero or less, which includes modes that are neither guild dungeon nor
            // Heavenly Island, becomes 0.01 so the ratio never divides by zero.
            if (max <= 0f)
            {
                max = 0.01f;
            }                         

            _bossHP.Init( max, curr);
            _funcUpdateGauge = co_UpdateBossHPGauge;

            setBossHPSliderColor(_currSlider, ref _BossHPColorFront);
            setBossHPSliderColor(_nextSlider, ref _BossHPColorBack);

            _currSlider.fillDirection = UIProgressBar.FillDirection.LeftToRight;
            // The slider starts at current over max; for example, 3000 of 12000 fills it to 0.25.
            _currSlider.value = _bossHP.fPrev / _bossHP.fInit;

            uiTextDamage = Mathf.RoundToInt(curr);
        }

        Label_Damage.from = uiTextDamage;
        Label_Damage.to = uiTextDamage;
        Label_Damage.uiText.text = uiTextDamage.ToString();
    }
    
    protected override void OnDestroy()
    {
        Label_Damage = null;

        Slider_1 = null;
        Slider_2 = null;

        _AkaColorList.Clear();
        _AkaColorList = null;

        _funcUpdateGauge = null;

        base.OnDestroy();
    }

    public void AddDamage( int addDmg )
    {
        // The counter tweens from the old total to the new one, while fRecv queues the same amount
        // for the gauge coroutine to drain.
        Label_Damage.from = _akaBossDamage.iAccum;
        _akaBossDamage.iAccum += addDmg;
        Label_Damage.to = _akaBossDamage.iAccum;
        Label_Damage.PlayForward();

        _akaBossDamage.fRecv += addDmg;

        // Restarting stops the running coroutine but keeps its progress, because that progress
        // lives in the struct fields.
        StopAllCoroutines();
        StartCoroutine(_funcUpdateGauge() );
    }
    public void OnAddDamagePlayDone()
    {
        Label_Damage.ResetToBeginning();
    }

    public void SetHP(float hp)
    {
        _bossHP.fPrev = _bossHP.fCurr;
        // Negative HP becomes 0, and positive values are rounded to whole numbers.
        _bossHP.fCurr = ( hp > 0f) ? Mathf.RoundToInt(hp) : 0f;

        Label_Damage.from = _bossHP.fPrev;
        Label_Damage.to = _bossHP.fCurr;
        Label_Damage.PlayForward();

        StopAllCoroutines();
        StartCoroutine(_funcUpdateGauge());
    }

    private void setAkaSliderColor(UISlider slider)
    {
        // Cycles through the colors and wraps around; with 3 colors, bars take colors 0, 1, 2, 0
        // and so on, so the list needs at least one entry.
        slider.foregroundWidget.color = _AkaColorList[_iNextColorIndex++];
        if (_iNextColorIndex >= _AkaColorList.Count)
        {
            _iNextColorIndex = 0;
        }        

        slider.value = 1f;
    }

    private System.Collections.IEnumerator co_UpdateAkaGauge()
    {
        while (_akaBossDamage.fRecv > 0f)
        {
            // Each frame drains up to speed times deltaTime from the pending damage, and takes
            // only what is left on the last step.
            float fDeltaRecv = TimeUtil.deltaTime * _fGaugeAniSpeed;
            if (fDeltaRecv < _akaBossDamage.fRecv)
            {
                _akaBossDamage.fRecv -= fDeltaRecv;
            }
            else
            {
                fDeltaRecv = _akaBossDamage.fRecv;
                _akaBossDamage.fRecv = 0f;
            }
            if (fDeltaRecv < _akaBossDamage.fGaugeRemain)
            {
                _akaBossDamage.fGaugeRemain -= fDeltaRecv;
            }
            else
            {
                // Leftover damage carries into a fresh bar: with a max of 10000, 100 remaining and
                // a step of 400, the new bar starts at 9700, and the emptied slider moves behind
                // with the next color.
                _akaBossDamage.fGaugeRemain = _GaugeDamageMax - (fDeltaRecv - _akaBossDamage.fGaugeRemain);
                UISlider tmp = _currSlider;
                _currSlider = _nextSlider;
                _currSlider.foregroundWidget.depth = _currSliderDepth;
                _nextSlider = tmp;
                _nextSlider.foregroundWidget.depth = _nextSliderDepth;
                setAkaSliderColor(_nextSlider);
            }
            
            _currSlider.value = _akaBossDamage.fGaugeRemain / _GaugeDamageMax;

            yield return null;
        }
    }

    private void setBossHPSliderColor(UISlider slider, ref Color col)
    {
        slider.foregroundWidget.color = col;
        slider.value = 1f;
    }

    private System.Collections.IEnumerator co_UpdateBossHPGauge()
    {
        // A rise in HP leaves fPrev below fCurr, so this loop does not run and the slider keeps
        // its old value.
        while (_bossHP.fPrev > _bossHP.fCurr)
        {
            _bossHP.fPrev -= TimeUtil.deltaTime * _fGaugeAniSpeed;
            if( _bossHP.fPrev < _bossHP.fCurr )
            {
                _bossHP.fPrev = _bossHP.fCurr;
            }

            _currSlider.value = _bossHP.fPrev / _bossHP.fInit;

            yield return null;
        }
    }

    /// <summary>
    /// iAccum is the total damage shown, fRecv is damage not yet drained on the gauge, and
    /// fGaugeRemain is what is left on the current bar.
    /// </summary>
    private struct AKA_BOSS_DAMAGE
    {
        public int iAccum;
        public float fRecv;
        public float fGaugeRemain;
        public void Init(float remain)
        {
            iAccum = 0;
            fRecv = 0f;
            fGaugeRemain = remain;
        }
    }

    private struct BOSS_HP
    {
        public float fInit;
        public float fPrev;
        public float fCurr;
        public void Init(float initVal, float currVal)
        {
            fInit = initVal;
            fPrev = fCurr = currVal;
        }
    }

    private void OnEnable()
    {
        // Only pending raid damage resumes here; an HP drain cut off by disabling is not restarted
        // on enable.
        if( _akaBossDamage.fRecv > 0f && _funcUpdateGauge != null)
        {
            StartCoroutine(_funcUpdateGauge());
        }
    }
}
