/*
 * Defines one animation event piece: codeCmd picks a handler family and codeType the action within
 * it. Parse sends it to the matching SpriteChar callback. valueInt, valueFloat1 and valueFloat2
 * change meaning per command, and sound events unpack valueInt with the Split helpers.
 */
using UnityEngine;

/// <summary>
/// 스프라이트 애니메이션 동기화용 이벤트 -- 데이터 조각
/// </summary>
[System.Serializable]
public class SpriteAniEventData
{
    /*
    스프라이트에서는 프레임 이벤트를 여러개 설정못하고(타임라인 칸 하나에 1개만 설정),
    따라서, 프레임별 이벤트는 [SpriteAniEventFrame, SpriteAniEventData] 이중구조로 처리함.
    이 파일은 그 하위 부분인 이벤트 데이터 구조 정의부.

    codeCmd(E_COMMAND)에 따라 codeType의 의미와 스프라이트에 가해지는 효과가 달라짐.
    */
    public const int    c_idSkillBegin = 1000;      // 스킬 인덱스 표시: 인덱스는 pidUnit의 의미로 사용됨.
    public const int    c_idSkillEnd   = 9999;

    //---- 새 데이터 기반
    public int          codeCmd;        // defined type -- E_COMMAND
    /// <summary>
    /// Its meaning depends on codeCmd: it is cast to the E_TYPE_* enum of that command.
    /// </summary>
    public int          codeType;       // defined type -- E_TYPE_*로 typecasting할 것
    public int          valueInt;
    public float        valueFloat1;
    public float        valueFloat2;

    #region ------------ for FxType

    public static int   MakeFxSkillType( int pidUnit, int skillNo, int skillSubType )
    {
        // Packs from bit 8 upward for pidUnit, 4 bits for skillNo and 4 bits for the sub type. For
        // example, 3, 2, 1 gives 768 | 32 | 1 = 801. Values above 15 lose their high bits, so 17
        // is stored as 1.
        int iValue = pidUnit << 8 | (skillNo & 0xf) << 4 | (skillSubType & 0xf);
        return iValue;
    }

    public static void  SplitFxSkillType( int iValue, out int pidUnit, out int skillNo, out int skillSubType )
    {
        // Unpacking 801 gives 801 >> 8 = 3, (801 >> 4) & 0xf = 2 and 801 & 0xf = 1.
        pidUnit = iValue >> 8;                // [0 ~ 255] << 나중에 (& 0xff) 정책을 풀어도 좋음.
        skillNo = (iValue >> 4) & 0xf;          // [0 ~ 15]
        skillSubType = iValue & 0xf;            // [0 ~ 15]
    }

    /// <summary>
    /// Because &amp; binds tighter than |, this is (efxFixedPID &lt;&lt; 16) | (randomType &amp;
    /// 0xffff). For example, PID 7 with random 3 gives 458755, and splitting that gives back 7 and
    /// 3.
    /// </summary>
    public static int   MakeFxRandomType( int randomType, int efxFixedPID )
    {
        //랜덤값(0~65535) , PID -> 32비트 숫자로 리턴
        int iValue = efxFixedPID << 16 | randomType & 0xffff;
        return iValue;
    }

    public static void  SplitFxRandomType( int iValue, out int randomType, out int efxFixedPID )
    {
        efxFixedPID = iValue >> 16;
        randomType = iValue & 0xffff;
    }

    #endregion ------------ for FxType

    #region ------------ Parsing

    /// <summary>
    /// Dispatches only when this piece's command equals checkCodeCmd; it is used to fire only the
    /// Attack events of a frame.
    /// </summary>
    public void     ParseWithCommandType( E_COMMAND checkCodeCmd, SpriteChar eventListener, float adjDirX )
    {
        if ( (int)checkCodeCmd == this.codeCmd )
        {
            Parse( eventListener, adjDirX );
        }
    }

    /// <summary>
    /// None and any unlisted codes fall through the switch and do nothing.
    /// </summary>
    public void     Parse( SpriteChar eventListener, float adjDirX )
    {
        switch ( (E_COMMAND)this.codeCmd )
        {
            case E_COMMAND.Attack:
                Parse_Attack( eventListener, adjDirX );
                break;
            case E_COMMAND.Char:
                Parse_Char( eventListener );
                break;
            case E_COMMAND.Camera:
                Parse_Camera( eventListener );
                break;
            case E_COMMAND.Screen:
                Parse_Screen( eventListener );
                break;
            case E_COMMAND.Sound:
                // [2014/10/28] Read : DataSheet - AniSoundEvt
                Parse_Sound( eventListener );
                break;
        }
    }

    void            Parse_Attack( SpriteChar eventListener, float adjDirX )
    {
        // The X offset is mirrored when adjDirX is positive; valueFloat1 0.5 with adjDirX 1 gives
        // -0.5.
        float valueOffX = (adjDirX > 0) ? -this.valueFloat1 : this.valueFloat1;
        float valueOffY = this.valueFloat2;

        switch ( (E_TYPE_ATTACK)codeType )
        {
            case E_TYPE_ATTACK.Normal:
                eventListener.OnAniEvent_AttackNormal( valueOffX, valueOffY );
                break;
            case E_TYPE_ATTACK.BattleCry:
                eventListener.OnAniEvent_AttackBattleCry( valueOffX, valueOffY );
                break;
            case E_TYPE_ATTACK.Skill:
                eventListener.OnAniEvent_AttackSkill( valueInt, valueOffX, valueOffY );
                break;
            case E_TYPE_ATTACK.SummonCast:
                eventListener.OnAniEvent_SummonerSpawn();
                break;
        }
    }

    void            Parse_Char( SpriteChar eventListener )
    {
        switch ( (E_TYPE_CHAR)this.codeType )
        {
            case E_TYPE_CHAR.AniPlaySpeed:
                eventListener.Ani_SetPlaySpeed( valueFloat1 );
                break;
            case E_TYPE_CHAR.AniPause:
                eventListener.Ani_SetTimedPause( valueFloat1 );
                break;
            case E_TYPE_CHAR.ShakeX:
                eventListener.OnAniEvent_CharShakeX( this.valueInt, this.valueFloat1 );
                break;
        }
    }

    void            Parse_Camera( SpriteChar eventListener )
    {
        switch ( (E_TYPE_CAMERA)this.codeType )
        {
            case E_TYPE_CAMERA.ShakeY:
                eventListener.OnAniEvent_CameraShakeY( this.valueInt, this.valueFloat1 );
                break;
            case E_TYPE_CAMERA.ShakeXY:
                eventListener.OnAniEvent_CameraShakeXY( this.valueInt, this.valueFloat1 );
                break;
        }
    }

    void            Parse_Screen( SpriteChar eventListener )
    {
        switch ( (E_TYPE_SCREEN)this.codeType )
        {
            case E_TYPE_SCREEN.FlashBack:
                eventListener.OnAniEvent_FlashBack();
                break;
        }
    }

    void            Parse_Sound( SpriteChar eventListener )
    {
        // Any nonzero valueFloat1 means the sound loops.
        bool isLoop = (this.valueFloat1 == 0) ? false : true;

        switch ( (E_TYPE_SOUND)this.codeType )
        {
            case E_TYPE_SOUND.Unit:
                {
                    int randType, fixedPID;
                    // For Unit, BattleAtk and BattleHit, valueInt holds the random type and fixed
                    // PID packed by MakeFxRandomType.
                    SplitFxRandomType( this.valueInt, out randType, out fixedPID );
                    eventListener.OnAniEvent_SoundUnit( (Info_Sound.E_FX_UNIT)randType, fixedPID, isLoop );
                }
                break;
            case E_TYPE_SOUND.BattleAtk:
                {
                    int randType, fixedPID;
                    SplitFxRandomType( this.valueInt, out randType, out fixedPID );
                    eventListener.OnAniEvent_SoundBattleAtk( (Info_Sound.E_FX_BATTLE_ATTACK)randType, fixedPID, isLoop );
                }
                break;
            case E_TYPE_SOUND.BattleSkill:
                {
                    int  pidUnit, skillNo, skillSubType;
                    // Skill sounds use the other packing, from MakeFxSkillType.
                    SplitFxSkillType( this.valueInt, out pidUnit, out skillNo, out skillSubType );
                    eventListener.OnAniEvent_SoundBattleSkill( pidUnit, skillNo, (Info_Sound.E_FX_BATTLE_SKILL_SUB)skillSubType, isLoop );
                }
                break;
            case E_TYPE_SOUND.BattleHit:
                {
                    int randType, fixedPID;
                    SplitFxRandomType( this.valueInt, out randType, out fixedPID );
                    eventListener.OnAniEvent_SoundBattleHit( (Info_Sound.E_FX_BATTLE_HIT)randType, fixedPID, isLoop );
                }
                break;
            case E_TYPE_SOUND.FxEtc:
                // FxEtc stores its sound id in valueInt directly, with no packing.
                eventListener.OnAniEvent_SoundFxEtc( (Info_Sound.E_FX_ETC)this.valueInt, isLoop );
                break;
        }
    }

    public bool     IsSoundCode()
    {
        return (this.codeCmd == (int)E_COMMAND.Sound) ? true : false;
    }


    #endregion ------------ Parsing

    #region ------------ Types

    /// <summary>
    /// These values are stored as plain ints in serialized codeCmd and codeType, so changing a
    /// number changes the meaning of saved data.
    /// </summary>
    public enum E_COMMAND : int
    {
        None    = 0,
        Attack  = 1,
        Char    = 2,
        Camera  = 3,
        Screen  = 4,
        Sound   = 5,
    }

    public enum E_TYPE_ATTACK : int
    {
        Normal      = 0,
        BattleCry   = 1,
        Skill       = 2,
        SummonCast  = 3,
    }

    public enum E_TYPE_CAMERA : int
    {
        ShakeY  = 0,
        ShakeXY = 1,
    }

    public enum E_TYPE_CHAR : int
    {
        AniPlaySpeed    = 0,
        AniPause        = 1,
        ShakeX          = 2,
    }

    public enum E_TYPE_SCREEN : int
    {
        FlashBack = 0,
    }

    public enum E_TYPE_SOUND : int
    {
        Unit        = 0,
        BattleAtk   = 1,
        BattleSkill = 2,
        BattleHit   = 3,
        FxEtc       = 4,
    }

    #endregion ------------ Types
}
