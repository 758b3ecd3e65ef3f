using System;
using UnityEngine;
using SRNet;

/// <summary>
/// Scroll cell for one ranking row, reused across arena, evolution, guild and raid lists.
/// </summary>
public class UI_Rank : UIScrollCell 
{
    /// <summary>
    /// 랭킹 번호 표시 라벨
    /// </summary>
    [SerializeField]
    UILabel Label_Rank;
    /// <summary>
    /// 플레이어 레벨 표시 라벨
    /// </summary>
    [SerializeField]
    UILabel Label_Level;
    /// <summary>
    /// 플레이어 닉네임 표시 라벨
    /// </summary>
    [SerializeField]
    UILabel Label_Name;

    [SerializeField]
    UILabel Label_Value;

    [SerializeField]
    UILabel Label_Type;
    /// <summary>
    /// 1~3위 랭킹번호 표시 스프라이트
    /// </summary>
    [SerializeField]
    UISprite Sprite_Rank;

    /// <summary>
    /// 캐릭터 프레임 텍스쳐 표시
    /// </summary>
    [SerializeField]
    UITexture Tex_Frame;

    /// <summary>
    /// 캐릭터 이미지 텍스쳐
    /// </summary>
    [SerializeField]
    UITexture Tex_Char;

    /// <summary>
    /// 길드 프레임 배경. 길드 랭킹 종류 일 경우에만 표시한다.
    /// </summary>
    [SerializeField]
    UITexture Tex_GuildFrame;

    /// <summary>
    /// 길드 마크 텍스쳐
    /// </summary>
    [SerializeField]
    UITexture Tex_GuildIcon;

    /// <summary>
    /// 진화 랭킹 일 경우 표시할 게임 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goStar;

    /// <summary>
    /// 플레이어 일 경우 표시할 게임 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goUserIcon;

    /// <summary>
    /// 길드 일 경우 표시할 게임 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goGuildIcon;

    /// <summary>
    /// 랭킹 셀이 가진 랭킹 정보
    /// </summary>
    private SRank mRankInfo;

    /// <summary>
    /// 랭킹 셀의 종류(아레나/레이드)
    /// </summary>
    private ERANK_TYPE mType;

    /// <summary>
    /// Not referenced in the code shown.
    /// </summary>
    private enum ETEXT_TYPE : byte
    {
        ID = 0,
        BATTLE_VALUE = 1,
        LEVEL = 2,
    }

    protected override void OnDestroy()
    {
        Sprite_Rank = null;
        Tex_Frame = null;
        Label_Level = null;
        Label_Name = null;
        Label_Rank = null;
        Label_Value = null;

        Tex_GuildFrame = null;
        Tex_GuildIcon = null;
        Tex_Char = null;

        goUserIcon = null;
        goGuildIcon = null;

        base.OnDestroy();
    }

    /// <summary>
    /// 재사용되는 스크롤 셀에 랭크 정보가 갱신될 때 마다 호출된다.
    /// </summary>
    /// <param name="type">아레나/레이드</param>
    /// <param name="sInfo">랭킹 갱신된 정보 구조체</param>
    public void SetRankData(ERANK_TYPE type, SRank sInfo)
    {
        mType = type;
        mRankInfo = sInfo;

        string getStringLabel = string.Empty;
        bool bEvolution = false;
        bool bCharacter = false;

        switch (mType)
        {
            // Character-based lists show the player icon; guild lists show the guild icon instead.
            // Evolution has no type label and shows a star.
            case ERANK_TYPE.ARENA:
            case ERANK_TYPE.RAID:
            case ERANK_TYPE.ARENA_SEASON:
                getStringLabel = "Arena10";
                SetUserIcon(mRankInfo);
                bCharacter = true;
                break;
            case ERANK_TYPE.CARD_EVOLUTION:
                bEvolution = true;
                SetUserIcon(mRankInfo);
                bCharacter = true;
                break;
            case ERANK_TYPE.GUILD:
                getStringLabel = "Guild23";
                SetGuildIcon();
                bCharacter = false;
                break;
            case ERANK_TYPE.RAID_GUILD_DAMAGE:
                getStringLabel = "Arena10";
                SetGuildIcon();
                bCharacter = false;
                break;
        }

        goUserIcon.SetActive(bCharacter);
        goGuildIcon.SetActive(!bCharacter);

        Label_Name.text	= sInfo.strName;

        Label_Level.gameObject.SetActive(mRankInfo.iLevel > 0);
        Label_Level.text = Info_String.FormatLevelString(mRankInfo.iLevel);

        Label_Type.enabled = !bEvolution;
        Label_Type.text = MonoSingleton<Info_Manager>.instance.String.GetString(getStringLabel);
        goStar.SetActive(bEvolution);
        Label_Value.text = Util.ConvNumberToStringWithComma(mRankInfo.iCommonValue);

        SetRank(mRankInfo.iRank);
    }

    private void SetUserIcon(SRank sInfo)
    {
        if (Tex_Char.material == null)
        {
            Tex_Char.material = Util.CreateMaterialFromShader("Custom/Mask");
            Tex_Char.material = Util.SetMaskTexture(SR_Global.Resource_Load_Texture2D("Graphic/Texture_Mask/CircleMask"), Tex_Char.material);
        }
        IconUtil.SetCharIconWithFrame(Tex_Char, sInfo.iCharIcon_PID, Tex_Frame, sInfo.iFrameIcon_PID);
    }

    private void SetGuildIcon()
    {
        // Guild frame and icon are always set with index 0, whatever the entry.
        IconUtil.SetGuildFrame(Tex_GuildFrame, 0);
        IconUtil.SetGuildIcon(Tex_GuildIcon, 0);
    }

    /// <summary>
    /// 셀 등록
    /// </summary>
    /// <param name="iRank"></param>
    private void SetRank(int iRank)
    {
        // Ranks 1 to 3 use sprites such as "image_rank_01". A rank of 0 or less would also pick a
        // sprite name.
        bool bImage = iRank < 4;
        Label_Rank.gameObject.SetActive(!bImage);
        Sprite_Rank.gameObject.SetActive(bImage);

        if (bImage)
        {
            Sprite_Rank.spriteName = string.Format("image_rank_0{0}", iRank);
        }
        else
        {
            Label_Rank.text = iRank.ToString();
        }
    }

    #region Event
    /// <summary>
    /// 셀 클릭시 동작
    /// </summary>
    public void OnClick()
    {
    }
    #endregion
}
