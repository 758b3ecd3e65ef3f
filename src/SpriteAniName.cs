using UnityEngine;

/// <summary>
/// 스프라이트 애니메이션 동기화용 이벤트 - 스프라이트 애니메이션 이름으로 참조하기 위한 방식의 키값. 기능의 편의성이나 자원 참조 등을 위해서도 사용할수 있음.
/// 네이밍앤드 숫자기반 방식이므로 툴 기반의 자동화가 반드시 필요함.
/// 기존에 사용되는 eVT_XXX는 캐릭터/몬스터(또는 맵오브젝트)별로 애니 정보가 테이블로 다르고 애니별로 세부적인 구분이 되지 않으니까
/// 통합 관리하는 방식으로 처리하는게 옳다고 생각됨. (eVT_A_MS-Bee, eVT_A_Hit)
/// 
/// Animator는 bool, integer 등을 상태로 받기 때문에 Horizontal/Vertical/Special 타입이 필요했음.
/// 지원하지 않나보다. Animator와 SpriteAnimation과 Prefab은 이 지점에서 분리해야할듯 함.
/// 1. Animation/Spriite Animation/Prefab
/// 2. Animation/Sprite Animation - 일단 이건 일부기능이 분리되어있어서 공통 규약으로 묶기는 어렵다. AniClip 참조가 있어서 테이블과 통합안됨
/// </summary>
public static class SpriteAniName
{
    /// <summary>
    /// The values are spaced apart so that entries can be inserted within each group, and checks
    /// compare exact values rather than ranges.
    /// </summary>
    public enum E_TYPE : int
    {
        Unknown = -1,

        Social_Idle = 10,           // char_Idle
        Social = 20,                // char_Social

        HeavenlyIsland_Idle = 50,   // social_Idle
        HeavenlyIsland_Touch = 60,  // social_Touch

        Training_in = 100,
        Training_out = 110,

        Idle = 1000,
        Walk = 1100,
        Dash = 1200,

        Cast_Start = 2000,
        Cast_Loop = 2010,
        CardSpawn = 2020,
        Cast_Once = 2030,

        SummonCast = 2100,

        BattleCry = 3000,           // Battle-Cry
        BattleCryCine = 3010,       // Battle-Cry Cine
        
        Attack = 3100,              // common-Attack

        Skill1 = 3200,              // skill_01
        Skill2 = 3300,              // skill_02
        Skill3 = 3400,              // skill_03
        Skill4 = 3500,              // skill_04

        /// <summary>
        /// Groggy counts as neither damage nor death in the IsSortOf checks.
        /// </summary>
        DamageByAttack = 4000, DamageBySkill = 4100, Hit = 4200, Groggy = 4400,     // common-Hit
        
        Dead = 4500,    Dead_HitUp = 4600, Dead_DropDown = 4700, Dead_LieDown = 4800,   // common-Dead
    }
    
    public static bool          IsEqual( E_TYPE eAniNameType, E_TYPE eCheckType ) { return ( eAniNameType == eCheckType ); }

    /// <summary>
    /// Only Walk counts as movement; Dash does not.
    /// </summary>
    public static bool          IsSortOfMove( E_TYPE eAniType )                 { return ( eAniType == E_TYPE.Walk ); }

    public static bool          IsSortOfAttack( E_TYPE eAniType )               { return ( eAniType == E_TYPE.Attack ); }

    public static bool          IsSortOfSkill( E_TYPE eAniType )                { return ( eAniType == E_TYPE.Skill1 || eAniType == E_TYPE.Skill2 || eAniType == E_TYPE.Skill3 || eAniType == E_TYPE.Skill4 ); }

    public static bool          IsSortOfAttackOrSkill( E_TYPE eAniType )        { return ( IsSortOfAttack( eAniType ) == true || IsSortOfSkill( eAniType ) == true ); }

    public static bool          IsSortOfDamage( E_TYPE eAniType )               { return ( eAniType == E_TYPE.Hit || eAniType == E_TYPE.DamageByAttack || eAniType == E_TYPE.DamageBySkill ); }

    /// <summary>
    /// Covers plain Dead and every Dead_ piece variant.
    /// </summary>
    public static bool          IsSortOfDead( E_TYPE eAniType )                 { return ( eAniType == E_TYPE.Dead || IsSortOfDeadPiece( eAniType ) == true); }

    public static bool          IsSortOfDeadPiece( E_TYPE eAniType )            { return ( eAniType == E_TYPE.Dead_HitUp || eAniType == E_TYPE.Dead_DropDown || eAniType == E_TYPE.Dead_LieDown ); }

    public static bool          IsSortOfCasting( E_TYPE eAniType )              { return ( eAniType == E_TYPE.Cast_Start || eAniType == E_TYPE.Cast_Loop || eAniType == E_TYPE.CardSpawn  || eAniType == E_TYPE.Cast_Once); }

    public static bool          IsSortOfBattleCry( E_TYPE eAniType )            { return ( eAniType == E_TYPE.BattleCry || eAniType == E_TYPE.BattleCryCine ); }
}
