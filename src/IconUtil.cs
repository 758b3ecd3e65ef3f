/*
 * Turns asset names, master-data IDs and enum values into resource paths and sprite names, then
 * applies them to UITexture, UISprite and UILabel widgets. Path helpers join a fixed folder or
 * file-name prefix to a name. Loaders pass those paths to SR_Global.Resource_Load_Texture2D.
 * Setters look records up through MonoSingleton<Info_Manager>.instance and either assign the
 * result, fall back to the Path_CharEmpty placeholder, or clear the widget. The class keeps no
 * state beyond its constants. It also holds colour rules for enhancement and rarity labels and a
 * helper that spaces transforms evenly around x = 0.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

/** @brief アイコン系の便利関数&定数定義 */
public static class IconUtil
{
	////////////////////////////////////
	// 定数
	public const string Dir_CharFace = "Icon/Char/CardFace/";	// カードアイコンのパス
	public const string Dir_CharSmallFaces = "Icon/Char/SmallFace/";	// スモールアイコンのパス
	public const string Dir_CharPortrait = "Icon/Char/Portrait/";	// チャットNPCの立ち絵
	public const string Dir_CharFullBody = "Icon/Char/FullBodyImage/";	// 全身画像のパス

	public const string Dir_Skill = "Icon/Skill/";	// スキルアイコン

	public const string Dir_Item = "Icon/Item/";	// アイテムアイコン
	public const string Dir_UserFrame = "Icon/UserFrame/";	// ユーザーフレームアイコン
	public const string Dir_Explore = "Icon/Explore/";	// 探索アイコン
	public const string Dir_Product = "Icon/Product/";	// 商品アイコン

	/// <summary>
	/// The guild constants end in a file-name prefix, not a slash, so the appended value becomes
	/// part of the file name: icon 5 gives "Icon/Guild/Guild_Icon_5".
	/// </summary>
	public const string Dir_Guild_Icon = "Icon/Guild/Guild_Icon_";	// ギルドマークのアイコン
	public const string Dir_Guild_Frame = "Icon/Guild/Frame/Guild_Frame_";	// ギルドマークのフレーム

	public const string Dir_Card_Cover = "Icon/CardCovers/";		// 図鑑のレアリティカバー

	public const string Dir_Char_Race = "Icon/Race/";	// 種族アイコンのパス

	public const string DirPrefix_SpiritCard = "Icon/Spirit/Card/";			// 精霊カード用アイコン
	public const string DirPrefix_SpiritIcon = "Icon/Spirit/";				// 精霊
	/// <summary>
	/// These two prefixes are followed directly by a rarity byte: rarity 2 gives
	/// "Icon/Item/Item_piece2" or "Icon/Item/Item_Frame2".
	/// </summary>
	public const string DirPrefix_ItemFramePiece = "Icon/Item/Item_piece";	// アイテムかけらフレーム
	public const string DirPrefix_ItemFrameSummonStone = "Icon/Item/Item_Frame";	// アイテム召喚石フレーム


	/// <summary>
	/// Placeholder loaded by LoadCharEmptyTexture. Most character, spell, spirit and skill setters
	/// fall back to it when a lookup or load finds nothing.
	/// </summary>
	public const string Path_CharEmpty = "Icon/Char/empty";		// キャラの仮アイコン
	public const string Path_ItemPolygonsMask = "Graphic/Texture_Mask/PolygonsMask";	// 召喚石マスクテクスチャ
	public const string Path_BattleCryDef = "Icon/Skill/Cryofbattleskill_02";	// バトル掛け声のデフォルトアイコン


	////////////////////////////
	// Static.Getter

	// アイコンパス系

	// キャラアイコン
	public static string GetCharFacePath(string strIconName)
	{
		// Plain concatenation with no check on the name. string.Format writes a null argument as
		// empty, so a null name yields the bare folder path.
		return string.Format("{0}{1}", Dir_CharFace, strIconName);
	}
	// キャラスモールアイコン
	public static string GetCharSmallFacePath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_CharSmallFaces, strIconName);
	}
	// フルボディキャラアイコン
	public static string GetCharFullBodyImagePath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_CharFullBody, strIconName);
	}
	// スキルアイコン
	public static string GetSkillIconPath(string strSkillIcon)
	{
		// Skill icons share the Icon/Skill/ folder with spell icons, so the path comes from the
		// spell helper.
		return IconUtil.GetSpellIconPath(strSkillIcon);
	}
	// 魔法アイコン
	public static string GetSpellIconPath(string strSpellIcon)
	{
		return string.Format("{0}{1}", Dir_Skill, strSpellIcon);
	}
	public static string GetSpiritCardImagePath(string strSpiritIcon)
	{
		return string.Format("{0}{1}", DirPrefix_SpiritCard, strSpiritIcon);
	}
	// 精霊アイコン
	public static string GetSpiritIconPath(string strSpiritIcon)
	{
		return string.Format("{0}{1}", DirPrefix_SpiritIcon, strSpiritIcon);
	}
	// アイテムかけらアイコン
	public static string GetItemPiecePath(string iconName)
	{
		return string.Format("{0}{1}", Dir_Item, iconName);
	}
	// ユーザーフレームアイコンパス
	public static string GetUserFramePath(string iconName)
	{
		return string.Format("{0}{1}", Dir_UserFrame, iconName);
	}
	// アイテムアイコン
	public static string GetItemPath(string iconName)
	{
		// Item icons and item pieces resolve to the same Icon/Item/ folder.
		return IconUtil.GetItemPiecePath(iconName);
	}
	// アイテムフレーム
	public static string GetItemFramePath(Info_Item.EITEM_TYPE itemType, Info_Item.ERARITY_TYPE itemRarityType)
	{
		// The rarity enum's numeric value becomes the file suffix. PIECE and SUMMON_STONE use the
		// Item_piece prefix and every other type uses the Item_Frame prefix. For example, a
		// SUMMON_STONE of rarity value 3 maps to "Icon/Item/Item_piece3".
		byte byRarity = (byte)itemRarityType;
		bool isPieceType = (itemType == Info_Item.EITEM_TYPE.PIECE || itemType == Info_Item.EITEM_TYPE.SUMMON_STONE);
		return isPieceType ? GetItemFramePiecePath(byRarity) : GetItemFrameSummonStonePath(byRarity);
	}
	// かけらアイテムフレーム
	public static string GetItemFramePiecePath(byte itemRarityType)
	{
		return string.Format("{0}{1}", DirPrefix_ItemFramePiece, itemRarityType);
	}
	// 召喚石アイテムフレーム
	public static string GetItemFrameSummonStonePath(byte itemRarityType)
	{
		return string.Format("{0}{1}", DirPrefix_ItemFrameSummonStone, itemRarityType);
	}
	// 商品アイコンパス
	public static string GetProductIconPath(string strIconName)
	{
		return string.Format("{0}{1}", Dir_Product, strIconName);
	}
	// ギルドアイコンパス
	public static string GetGuildIconPath(string strName)
	{
		return string.Format("{0}{1}", Dir_Guild_Icon, strName);
	}
	// ギルドアイコンのフレーム
	public static string GetGuildFrameIconPath(string strName)
	{
		return string.Format("{0}{1}", Dir_Guild_Frame, strName);
	}
	// 図鑑のカバー
	public static string GetCardCoverIconPath(string strName)
	{
		return string.Format("{0}{1}", Dir_Card_Cover, strName);
	}
	// 種族アイコン
	public static string GetCharRaceIconPath(string strName){
		return string.Format("{0}{1}", Dir_Char_Race, strName);
	}


	//
	// テクスチャロード系

	// アイコンロード
	public static Texture2D LoadCharEmptyTexture()
	{
		return SR_Global.Resource_Load_Texture2D(IconUtil.Path_CharEmpty);
	}

	// スキルアイコンロード
	public static Texture2D LoadSkillEmptyTexture()
	{
		// Skills have no placeholder of their own and reuse the character placeholder.
		return IconUtil.LoadCharEmptyTexture();
	}

	// アイテムアイコンロード
	public static Texture2D LoadItemTexture(string iconName)
	{
		return SR_Global.Resource_Load_Texture2D(IconUtil.GetItemPath(iconName));
	}

	// 召喚石アイテムアイコンマスクテクスチャ
	public static Texture2D LoadItemPolygonsMaskTexture()
	{
		return SR_Global.Resource_Load_Texture2D(Path_ItemPolygonsMask);		
	} 

	// バトル掛け声のデフォルトアイコン
	public static Texture2D LoadBattleCryDefTexture()
	{
		return SR_Global.Resource_Load_Texture2D(Path_BattleCryDef);		
	} 

	public static Texture2D LoadSummonerSelectBgTexture(Def.E_ATTRIBUTE attrType)
	{
		// The attribute's integer value is the suffix: attribute value 2 loads
		// "Icon/SummonerSelect/summoner_bg_2".
		return SR_Global.Resource_Load_Texture2D(string.Format("Icon/SummonerSelect/summoner_bg_{0}", (int)attrType));
	}

	private static Texture2D loadTexture2D(string path)
	{
		return SR_Global.Resource_Load_Texture2D(path);
	}


	// マスクマテリアルファクトリ系

	// アイテムアイコン用マスクマテリアル
	public static Material CreateItemPolygonsMaskMaterial()
	{
		// Loads the polygon mask texture and builds a material from the "Custom/Mask" shader with
		// that mask set, through the overload below. SetItemTex calls this only when the widget
		// has no material yet.
		Texture2D texMask = LoadItemPolygonsMaskTexture();
		return IconUtil.CreateItemPolygonsMaskMaterial(texMask);
	}
	// アイテムアイコン用マスクマテリアル
	public static Material CreateItemPolygonsMaskMaterial(Texture2D texMask)
	{
		Material material = Util.CreateMaterialFromShader("Custom/Mask");
		return Util.SetMaskTexture(texMask, material);
	}


	////////////////////////////
	// Setter

	// テクスチャ設定系

	// パス名でUI設定
	public static void SetTexture(UITexture texUI, string path)
	{
		// Assigns whatever the loader returns. If the loader yields null, the widget is cleared
		// rather than given a placeholder, which is why SetBattleCryTex checks mainTexture
		// afterwards.
		if(texUI != null) {
			texUI.mainTexture = loadTexture2D(path);
		}
	}

	// カードアイコン
	public static void SetCharCardFaceIcon(UITexture texUI, string strIconName)
	{
		IconUtil.SetTexture(texUI, IconUtil.GetCharFacePath(strIconName));
	}
	// スモールアイコン
	public static void SetCharSmallFaceIcon(UITexture texUI, string strIconName)
	{
		IconUtil.SetTexture(texUI, IconUtil.GetCharSmallFacePath(strIconName));
	}

	// ドットビュー属性系

	// id指定でDotView属性アイコンを設定
	public static void SetAttrIcon(UISprite sprAttr, Def.E_ATTRIBUTE attrType)
	{
		if (sprAttr == null) {
			return;
		}
		// The sprite name comes from the attribute's integer value, e.g. value 3 gives
		// "icon_common_spirit_property_3". The sprite is shown only when a texture is then
		// present.
		string strSpriteName = string.Format("icon_common_spirit_property_{0}", (int)attrType);
		sprAttr.spriteName = strSpriteName;
		sprAttr.SetActive(sprAttr.mainTexture != null);
	}

	// 種族アイコン
	public static void SetCharTribeIcon(UITexture tex_Tribe, Info_Char.E_TRIBE tribeType)
	{
		int iTribeType = (int)tribeType;
		// The tribe's integer value is used as the file name: tribe 2 loads "Icon/Race/2".
		IconUtil.SetTexture(tex_Tribe, IconUtil.GetCharRaceIconPath(iTribeType.ToString()));
	}

	// キャラレアリティ
	public static void SetCharRarity(UISprite Sprite_Rarity, bool bNotSummoner, Info_Char.E_RARITY_TYPE rarityType)
	{
		if (Sprite_Rarity != null) {
			// Summoners hide the rarity sprite and keep their old sprite name. Other characters
			// show "ui_card_classball_" plus the rarity byte.
			Sprite_Rarity.SetActive(bNotSummoner);
			if (bNotSummoner) {
				Sprite_Rarity.spriteName = string.Format("ui_card_classball_{0}", (byte)rarityType);
			}
		}
	}

	// index指定でUIを設定
	public static void SetCharIconWithFrame(UITexture Tex_Icon, int iCharIcon_PID, UITexture Tex_Frame, int iFrameIcon_PID)
	{
		// The frame PID is resolved as an item. Tex_Frame is passed as the icon target with no
		// frame widget, so it receives that item's icon image through SetItemTex.
		IconUtil.SetCharIcon(Tex_Icon, iCharIcon_PID);
		IconUtil.SetItemIcon(Tex_Frame, null, iFrameIcon_PID);
	}
	public static void SetCharIcon(UITexture texUI, Info_Char.Master_Char sCharInfo, bool bCardFace = false)
	{
		// Only texUI is null-checked; sCharInfo must be non-null. The callers here pass it only
		// after a successful lookup or a null check.
		if (texUI == null) { return; }
		if (bCardFace) {
			IconUtil.SetCharCardFaceIcon(texUI, sCharInfo.IconName);
		} else {
			IconUtil.SetCharSmallFaceIcon(texUI, sCharInfo.IconName);
		}
	}
	public static void SetCharIcon(UITexture texUI, int iPID, bool bCardFace = false)
	{
		if (texUI == null) { return; }

		Info_Char.Master_Char sCharInfo;
		// みつかるとき
		if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out sCharInfo)) {
			IconUtil.SetCharIcon(texUI, sCharInfo, bCardFace);
		} else { // 見つからないとき
			texUI.mainTexture = IconUtil.LoadCharEmptyTexture();
		}
	}
	// アイコンとアトリビュートを同時に設定
	public static void SetCharIconAndAttr(UITexture texUI, int iPID, UISprite sprElement, bool bCardFace = false)
	{
		Info_Char.Master_Char sCharInfo;
		// The lookup result is ignored. The next overload treats a null sCharInfo as not found.
		MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out sCharInfo);
		IconUtil.SetCharIconAndAttr(texUI, sCharInfo, sprElement, bCardFace);
	}
	public static void SetCharIconAndAttr(UITexture texUI, Info_Char.Master_Char sCharInfo, UISprite sprElement, bool bCardFace = false)
	{
		if (sCharInfo != null) {
			IconUtil.SetCharIcon(texUI, sCharInfo, bCardFace);
			IconUtil.SetAttrIcon(sprElement, sCharInfo.CardType.AttrType);
		} else {
			// Unlike SetCharIcon(int), a missing character clears the texture to null and hides
			// the attribute sprite's GameObject.
			if (texUI != null) {
				texUI.mainTexture = null;
			}
			if (sprElement != null) {
				sprElement.cachedGameObject.SetActive(false);
			}
		}
	}

	// 渡された配列にテクスチャを詰める　InGameで使ってます
	public static void FillInGameCharIcons(Texture2D[] Tex_Char, Info_Char.Master_Char sInfo, bool bSummoner)
	{		
		// One builder is reused for every slot. Only slots 0 and 1 get a path; any further slot in
		// the array always gets the placeholder.
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < Tex_Char.Length; ++i) {
			switch (i) {
			case 0: // サモナーアイコン1
				if (bSummoner) {
					// Summoners use two portrait variants: IconName "s01" gives
					// "Icon/Char/Portrait/s01_1" and "s01_2".
					sb.AppendFormat(string.Format("{0}{1}_1", Dir_CharPortrait, sInfo.IconName));
				} else {
					sb.AppendFormat("Icon/Char/SmallFace/{0}", sInfo.IconName);
				}
				break;
			case 1: // サモナーアイコン2
				if (bSummoner) {
					sb.AppendFormat(string.Format("{0}{1}_2", Dir_CharPortrait, sInfo.IconName));
				} else {
					// For non-summoners, slot 1 shows the icon of the first unit skill. With no
					// skills, or a failed skill lookup, the builder stays empty and the slot falls
					// through to the placeholder.
					if (sInfo.UnitSkillPIDs != null && sInfo.UnitSkillPIDs.Count > 0) { 
						int skillPID = sInfo.UnitSkillPIDs[0];
						Info_Skill.Master_Skill cSkillInfo;
						if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out cSkillInfo)) {
							sb.AppendFormat("Icon/Skill/{0}", cSkillInfo.strIconName);
						}
					}
				}
				break;
			}
			Texture2D tex = null;


			// The builder is emptied after each load so the next slot starts from an empty path. A
			// null load result is replaced by the placeholder.
			int iStrLen = sb.Length;
			if (iStrLen > 0) {
				tex = SR_Global.Resource_Load_Texture2D(sb.ToString());
				sb.Remove(0, iStrLen);
			}

			Tex_Char[i] = (tex == null) ? IconUtil.LoadCharEmptyTexture() : tex;
		}
	}

	

	// カード枠


	// カードフレーム設定
	public static void SetCardFrame(Def.E_ATTRIBUTE attrType, UISprite _Sprite_TopFrame, UISprite _Sprite_Frame)
	{
		// Both sprite names use the attribute's integer value: value 1 gives "frame_01_1" and
		// "frame_02_1".
		int iAttrType = (int)attrType;
		if (_Sprite_TopFrame != null) {
			_Sprite_TopFrame.cachedGameObject.SetActive(true);
			_Sprite_TopFrame.spriteName = string.Format("frame_01_{0}", iAttrType);
			// Resets the tint so a colour left on the same sprite by SetSpellCardBigFrame does not
			// carry over.
			_Sprite_TopFrame.color = Color.white;
		}

		if (_Sprite_Frame != null) {
			_Sprite_Frame.cachedGameObject.SetActive(true);
			_Sprite_Frame.spriteName = string.Format("frame_02_{0}", iAttrType);
		}
	}

	public static void SetCharNameForUnitInfo(UILabel Label_Name, string strNameKey, byte byEnhance,bool bHaveCard)
	{
		// Unowned cards get grey text with a black outline. bHaveCard is then passed as
		// bApplyEnhanceColor, so the enhancement colours do not overwrite this grey. Label_Name is
		// used here without a null check.
		if (!bHaveCard) {
			Label_Name.color = new Color32(179,179,179,255);
			Label_Name.effectColor = Color.black;
		}

		IconUtil.SetCardName(Label_Name, strNameKey, byEnhance, bHaveCard);
	}
	public static void SetCardName(UILabel Label_Name, string strNameKey, byte byEnhance, bool bApplyEnhanceColor = true)
	{
		// Resolves the display name through the string table by key, then formats it like a name
		// that is already localized.
		string Name = MonoSingleton<Info_Manager>.instance.String.GetString(strNameKey);
		SetCardNameWithLang(Label_Name, Name, byEnhance, bApplyEnhanceColor);
	}
	public static void SetCardNameWithLang(UILabel Label_Name, string strName, byte byEnhance, bool bApplyEnhanceColor = true)
	{
		if (Label_Name == null) {
			return;
		}

			Label_Name.cachedGameObject.SetActive(true);
		// byEnhance is a byte, so this means nonzero: name "Aqua" with 3 shows "Aqua +3".
		if (byEnhance > 0) {
			Label_Name.text = string.Format("{0} +{1}", strName, byEnhance);
		} else {
			Label_Name.text = strName;
		}
		if (!bApplyEnhanceColor) {
			return;
		}
		IconUtil.SetLabelEnhanceColor(Label_Name, byEnhance);//+数字の色分け
	}

	public static void SetCardEnhanceLabel(UILabel Label_Enhance, byte byEnhance)
	{
		if (Label_Enhance == null) { return; }

		// A byte is never negative, so this catches exactly 0: the label is emptied and disabled
		// rather than showing "+0".
		if (byEnhance <= 0) {
			Label_Enhance.text = string.Empty;
			Label_Enhance.enabled = false;
			return ;
		}
		IconUtil.SetLabelEnhanceColor(Label_Enhance, byEnhance);

		Label_Enhance.enabled = true;
		Label_Enhance.text = string.Format("+{0}", byEnhance);
		Label_Enhance.cachedGameObject.SetActive(true);
	}


	public static void SetLabelEnhanceColor(UILabel uiLabel, byte byEnhance)
	{
		// Colour bands by enhancement value: 0; 1–2; 3–5; 6–10; 11–12. Each band sets a text
		// colour and an outline colour. Values above 12 match no case and leave the label's
		// current colours unchanged. uiLabel is not null-checked here.
		switch(byEnhance){
		case 0:
			uiLabel.color = new Color32(255,255,255,255);
			uiLabel.effectStyle = UILabel.Effect.Outline;
			uiLabel.effectColor = new Color32(0,0,0,255);
			break;
		case 1:
		case 2:
			uiLabel.color = new Color32(140,208,060,255);
			uiLabel.effectStyle = UILabel.Effect.Outline;
			uiLabel.effectColor = new Color32(000,075,000,255);
			break;
		case 3:
		case 4:
		case 5:
			uiLabel.color = new Color32(000,133,237,255);
			uiLabel.effectStyle = UILabel.Effect.Outline;
			uiLabel.effectColor = new Color32(000,000,145,255);
			break;
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
			uiLabel.color = new Color32(191,018,255,255);
			uiLabel.effectStyle = UILabel.Effect.Outline;
			uiLabel.effectColor = new Color32(052,000,049,255);
			break;
		case 11:
		case 12:
			uiLabel.color = new Color32(255,192,000,255);
			uiLabel.effectStyle = UILabel.Effect.Outline;
			uiLabel.effectColor = new Color32(085,045,000,255);
			break;
		}
	}


	public static void SetCharFullBodyImage(UITexture tex,int iPID)
	{
		Info_Char.Master_Char sCharInfo;
		string strFileName = string.Empty;

		// A found character uses its IconName as the file name. Otherwise the PID itself is the
		// file name: PID 1001 loads "Icon/Char/FullBodyImage/1001". tex is used without a null
		// check.
		if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iPID, out sCharInfo)) {
			strFileName = sCharInfo.IconName;
		} else {
			strFileName = iPID.ToString();
		}
		
		string strPath = GetCharFullBodyImagePath(strFileName);
		tex.mainTexture = SR_Global.Resource_Load_Texture2D(strPath);
	}

	// スキル系

	public static void SetEmptySkillData(UILabel Label_Name, UITexture Tex_Icon)
	{
		// Neither widget is null-checked.
		Label_Name.text = string.Empty;
		Tex_Icon.mainTexture = LoadSkillEmptyTexture();
	}

	public static void SetSkillIcon(Info_Skill.Master_Skill skillData, UITexture Tex_Icon, UISprite Tex_Frame = null)
	{
		// A null skill clears the icon to null and empties the frame sprite name. The frame name
		// comes from the skill's category.
		if (skillData != null) {
			IconUtil.SetSkillIcon(Tex_Icon, skillData.strIconName);
			if(Tex_Frame != null) {
				Tex_Frame.spriteName = skillData.GetSkillCategoryFrameSpriteName();
			}
		} else {
			Tex_Icon.mainTexture = null;
			if(Tex_Frame != null) {
				Tex_Frame.spriteName = string.Empty;
			}
		}
	}

	public static void SetSkillIcon(UITexture Tex_Icon, string iconName)
	{
		if (Tex_Icon != null) {
			Texture2D tex = loadTexture2D(GetSkillIconPath(iconName));
			// If the skill texture is not found, the skill placeholder is used.
			Tex_Icon.mainTexture = tex != null ? tex : IconUtil.LoadSkillEmptyTexture();
		}
	}

	// スペルカード用
	public static void SetSpirit_CardImage(UITexture Tex_Spirit, string strSpiritImage)
	{
		IconUtil.SetTexture(Tex_Spirit, GetSpiritCardImagePath(strSpiritImage));
	}
	public static void SetSpirit_CardImage(UITexture Tex_Spirit, int iSpellPID)
	{
		Info_Spell.Master_Spell sSpellInfo;
		// An unknown spell PID leaves the texture as it was.
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iSpellPID, out sSpellInfo)) {
			SetSpirit_CardImage(Tex_Spirit, sSpellInfo.strSpiritImage);
		}
	}
	// スペルカード枠
	public static void SetSpellCardBigFrame(Def.E_ATTRIBUTE attribute,
	                                 UISprite _Sprite_TopFrame,
	                                 UISprite _Sprite_Frame,
	                                 UISprite _Sprite_Property = null)
	{
		// The top frame always uses the same grey "frame_spell_01" sprite, tinted per attribute.
		// Attributes without a case stay white. The lower frame uses the attribute value, as in
		// SetCardFrame. The property sprite, if given, is hidden.
		int iAttr = (byte)attribute;

		if (_Sprite_TopFrame != null) {
			_Sprite_TopFrame.cachedGameObject.SetActive(true);
			_Sprite_TopFrame.spriteName = string.Format("frame_spell_01"); 	// 基本色 Grey

			// 各属性カラー
			Color color = Color.white;
			switch (attribute) {
			case Def.E_ATTRIBUTE.LIGHT: color = new Color32(255, 192,  51, 255); break; // 各色指示有
			case Def.E_ATTRIBUTE.DARK:  color = new Color32(110,  41, 179, 255); break; // 各色指示有
			case Def.E_ATTRIBUTE.TREE:  color = new Color32( 93, 182,  32, 255); break; // 各色指示有
			case Def.E_ATTRIBUTE.FIRE:  color = new Color32(255,  51,  25, 255); break; // 各色指示有
			case Def.E_ATTRIBUTE.WATER: color = new Color32(  5, 113, 184, 255); break; // 各色指示有
			}
			_Sprite_TopFrame.color = color;
		}

		if (_Sprite_Frame != null) {
			_Sprite_Frame.cachedGameObject.SetActive(true);
			_Sprite_Frame.spriteName = string.Format("frame_02_{0}", iAttr);
		}
		if (_Sprite_Property != null) {
			_Sprite_Property.cachedGameObject.SetActive(false);
		}
	}
	// スペルアイコン
	public static void SetSpellIcon(UITexture Tex_Icon, int iPID)
	{
		if (Tex_Icon == null)
		{ return; }

		Info_Spell.Master_Spell data;
		// An unknown spell PID shows the placeholder.
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out data)) {
			IconUtil.SetSpellIcon(Tex_Icon, data.strSpellIcon);
		} else {
			Tex_Icon.mainTexture = IconUtil.LoadCharEmptyTexture();
		}
	}

	public static void SetSpellIcon(Info_Spell.Master_Spell data, UITexture Tex_Icon)
	{
		// data is not null-checked.
		SetSpellIcon(Tex_Icon, data.strSpellIcon);
	}

	public static void SetSpellIcon(UITexture Tex_Icon, string strSpellIcon)
	{
		if (Tex_Icon == null) { return; }

		Texture2D tex = loadTexture2D(GetSpellIconPath(strSpellIcon));
		Tex_Icon.mainTexture = tex != null ? tex : IconUtil.LoadCharEmptyTexture();
	}

	// 精霊アイコン・属性表示
	public static void SetSpiritIcon(UITexture Tex_Icon, int iPID, UISprite Sprite_Element = null)
	{
		Info_Spell.Master_Spell sSpellInfo;
		// When the spell is found, the spirit icon and the attribute sprite are set from it. When
		// it is not found, the placeholder is shown and the attribute sprite's GameObject is
		// hidden.
		if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(iPID, out sSpellInfo)) {
			IconUtil.SetSpiritIcon(sSpellInfo, Tex_Icon);
			if (Sprite_Element != null) {
				IconUtil.SetAttrIcon(Sprite_Element, sSpellInfo.eAttribute);	// Attr
			}
		} else {
			if (Tex_Icon != null) {
				Tex_Icon.mainTexture = IconUtil.LoadCharEmptyTexture();		// Icon
			}
			if (Sprite_Element != null) {
				Sprite_Element.cachedGameObject.SetActive(false);	// Attr
			}
		}
	}
	public static void SetSpiritIcon(Info_Spell.Master_Spell sInfo, UITexture Tex_Icon) {
		// Returns without changing anything when either argument is null. A texture that fails to
		// load is replaced by the placeholder.
		if(sInfo == null || Tex_Icon == null) { return; }

		Texture2D tex = loadTexture2D(GetSpiritIconPath(sInfo.strSpiritIcon) );
		Tex_Icon.mainTexture = tex != null ? tex : IconUtil.LoadCharEmptyTexture();
	}

	// アイテム系
	// index指定でUIを設定
	public static bool SetItemIcon(  UITexture iconTexUI
                           , UITexture frameTexUI
                           , int iPID
                           , UILabel lblItemName = null
                           , UISprite sprType = null)
	{
		// Returns false for an unknown PID. In that case only the icon texture is cleared; the
		// frame, label and type sprite keep their contents. iconTexUI is not null-checked on that
		// path.
		bool success = true;
		Info_Item.Master_Item cItemInfo;
		if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iPID, out cItemInfo)) {
			IconUtil.SetItemIcon(iconTexUI, frameTexUI, cItemInfo, lblItemName, sprType);
		} else {
			success = false;
			iconTexUI.mainTexture = null;		// Icon
		}
		return success;
	}

	public static void SetItemName(UILabel lblItemName, Info_Item.Master_Item cItemInfo, Info_Item.EITEM_TYPE itemType)
	{
		if(lblItemName == null) {
			return;
		}
		// The label text is set from the string table by the item's name key. User-frame items
		// keep their current colour. Other items are recoloured by rarity, and a rarity with no
		// case leaves the colour unchanged.
		MonoSingleton<Info_Manager>.instance.String.SetLabel(lblItemName, cItemInfo.Name);


		//カラー設定
		if(itemType != Info_Item.EITEM_TYPE.USR_FRAME){
			switch( cItemInfo.ItemRarityType) 
			{
			case Info_Item.ERARITY_TYPE.NORMAL:			// すっぴん
					lblItemName.color = new Color32(255,247,223,255);
					break;
			case Info_Item.ERARITY_TYPE.MAGIC:			// マジカル
					lblItemName.color = new Color32(148,219,64,255);
					break;
			case Info_Item.ERARITY_TYPE.RARE:			// レア
					lblItemName.color = new Color32(105,197,255,255);
					break;
			case Info_Item.ERARITY_TYPE.UNIQUE:			// ゴージャス
					lblItemName.color = new Color32(197,140,255,255);
					break;
			case Info_Item.ERARITY_TYPE.LEGENDARY:			// レジェンド
					lblItemName.color = new Color32(255,233,111,255);
					break;
			}
		}
	}

	// アイテムアイコン
	public static void SetItemIcon (
		UITexture iconTexUI,
		UITexture frameTexUI,
		Info_Item.HaveItemInfo haveItem,
		UILabel lblItemName = null,
		UISprite sprType = null
	)
	{
		// Uses the held item's masterRef, so the result depends only on master data, not on the
		// held copy.
		SetItemIcon(iconTexUI, frameTexUI, haveItem.masterRef, lblItemName, sprType);
	}
	public static void SetItemIcon (
		UITexture iconTexUI,
		UITexture frameTexUI,
		Info_Item.Master_Item cItemInfo,
		UILabel lblItemName = null,
		UISprite sprType = null
	)
	{
		// A null master record clears every widget that was passed in, so a reused slot shows
		// nothing stale.
		if(cItemInfo == null) {
			if(iconTexUI != null) {
				iconTexUI.mainTexture = null;
			}
			if(frameTexUI != null) {
				frameTexUI.mainTexture = null;
			}
			if(lblItemName != null) {
				lblItemName.text = string.Empty;
			}
			if(sprType != null) {
				sprType.spriteName = string.Empty;
			}
			return;
		}

		// The icon, frame, type badge and name are set independently from the one record. Each
		// step skips its own widget when that widget is null.
		Info_Item.EITEM_TYPE itemType = cItemInfo.ItemType;
		SetItemTex(iconTexUI, itemType, cItemInfo.IconName);
		SetItemFrameTex(frameTexUI, itemType, cItemInfo.ItemRarityType);
		SetItemTypeIcon(sprType, itemType, (Info_Item.EITEMSUB_PIECE_TYPE)cItemInfo.ItemSubType);
		SetItemName(lblItemName, cItemInfo, itemType);
	}

	// アイテムアイコンのテクスチャを設定
	public static void SetItemTex(UITexture texUI, Info_Item.EITEM_TYPE itemType, string iconName)
	{
		if(texUI == null) {
			return;
		}

		// Summon stones show the character small-face image through the polygon mask. Pieces show
		// the item image through the same mask. User frames load from the user-frame folder and
		// leave the material as it is. Every other type clears the material. A mask material is
		// built only when the widget has none, so an existing material is kept. After the default
		// case clears it, a later stone or piece gets a new one.
		switch (itemType) {
		case Info_Item.EITEM_TYPE.SUMMON_STONE:
			if(texUI.material == null) {
				texUI.material = IconUtil.CreateItemPolygonsMaskMaterial();
			}
			IconUtil.SetCharSmallFaceIcon(texUI, iconName);
			break;
		case Info_Item.EITEM_TYPE.PIECE:
			if(texUI.material == null) {
				texUI.material = IconUtil.CreateItemPolygonsMaskMaterial();
			}
			IconUtil.SetTexture(texUI, GetItemPiecePath(iconName));
			break;
		case Info_Item.EITEM_TYPE.USR_FRAME:
			// ユーザーフレーム
			IconUtil.SetTexture(texUI, GetUserFramePath(iconName));
			break;
		default:
			texUI.material = null;
			IconUtil.SetTexture(texUI, GetItemPath(iconName));
			break;
		}
	}


	// アイテムアイコンのフレームテクスチャを設定
	public static void SetItemFrameTex(UITexture texUI, Info_Item.EITEM_TYPE itemType, Info_Item.ERARITY_TYPE itemRarityType)
	{
		if(texUI == null) {
			return;
		}

		// The frame never uses a mask material, so any material left on the widget is cleared
		// first.
		texUI.material = null;
		IconUtil.SetTexture(texUI, GetItemFramePath(itemType, itemRarityType));
	}

	// アイテムアイコンのタイプアイコンを設定
	public static void SetItemTypeIcon(UISprite sprType, Info_Item.EITEM_TYPE itemType, Info_Item.EITEMSUB_PIECE_TYPE itemSubType)
	{
		if(sprType == null) {
			return;
		}

		// Pieces pick a badge by subtype, and summon stones always get badge 03. Every other type,
		// or a piece subtype not listed, hides the badge. A shown badge is forced to 32×32.
		string spriteName = null;
		switch (itemType) {
		case Info_Item.EITEM_TYPE.PIECE:
			if(itemSubType == Info_Item.EITEMSUB_PIECE_TYPE.PIECE) {
				spriteName = "icon_common_itempiece_01";
			} else if(itemSubType == Info_Item.EITEMSUB_PIECE_TYPE.RECIPE_PIECE) {
				spriteName = "icon_common_itempiece_02";
			}
			break;
		case Info_Item.EITEM_TYPE.SUMMON_STONE:
			spriteName = "icon_common_itempiece_03";
			break;
		}

		if(spriteName != null) {
			sprType.cachedGameObject.SetActive(true);
			sprType.spriteName = spriteName;
			sprType.SetDimensions(32,32);
		} else {
			sprType.cachedGameObject.SetActive(false);
		}
	}

	// ごほうびアイコン系
	public static void SetCoinIcon(Def.ENONE_ITEM_PID itemPID, UISprite uiIcon)
	{
		if(uiIcon == null) {
			return;
		}

		// PIDs with no case leave the sprite name unchanged.
		switch(itemPID) {
		case Def.ENONE_ITEM_PID.DIA:		// ダイア
			uiIcon.spriteName = "icon_common_diamond";
			break;
		case Def.ENONE_ITEM_PID.GOLD:		// ゴールド
			uiIcon.spriteName = "icon_common_coin_gold";
			break;
		case Def.ENONE_ITEM_PID.STAMINA:	// スタミナ
			uiIcon.spriteName = "icon_common_stamina";
			break;
		case Def.ENONE_ITEM_PID.EXPLORE_STAMINA:		// 探索スタミナ
			uiIcon.spriteName = "icon_common_bread";
			break;
		case Def.ENONE_ITEM_PID.USER_EXP:			// 経験値
			uiIcon.spriteName = "icon_common_exp";
			break;
		case Def.ENONE_ITEM_PID.ARENA_COIN:	// アリーナコイン
			uiIcon.spriteName = "icon_common_coin_arena";
			break;
		case Def.ENONE_ITEM_PID.SUMMONTRAINING_COIN:			// サモナーズウォーコイン
			uiIcon.spriteName = "icon_common_coin_summonerswar";
			break;
		case Def.ENONE_ITEM_PID.GUILD_COIN:		// ギルドコイン
			uiIcon.spriteName = "icon_common_coin_guild";
			break;
		case Def.ENONE_ITEM_PID.MILEAGE:		// マイレージ
			uiIcon.spriteName = "icon_mileage";
			break;
		}
	}

	
	// 商品アイコン
	public static void SetProductImage(UITexture tex, string strImageName)
	{
		IconUtil.SetTexture(tex, IconUtil.GetProductIconPath(strImageName));
	}

	public static void SetPositionCenterAlign(List<Transform> lstTransform, int iWidth)
	{
		// Writes only the x offset, setting y and z to 0 in local space. Transforms and offsets
		// are paired in order until either list runs out.
		List<float> lstOffsetX = CalcPositionCenterAlign(lstTransform.Count, iWidth);
		var eSetItId = lstTransform.GetEnumerator();
		var eOffsetIt = lstOffsetX.GetEnumerator();

		while(eSetItId.MoveNext() && eOffsetIt.MoveNext()) {
			eSetItId.Current.localPosition = 
				new Vector3(eOffsetIt.Current, 0f, 0f);
		}
	}
	public static List<float> CalcPositionCenterAlign(int cntObj, float strideX)
	{
		List<float> result = new List<float>();
		// For example, 4 objects give half 2, parity 0 and centerIndex 1, and 3 objects give 1, 1
		// and 1. Zero objects produce an empty list.
		int darty = cntObj >> 1;
		int mod = cntObj & 0x1;
		int centerIndex = darty + mod - 1;

		//	偶数
		if(mod == 0) {
			// For an even count, no object sits on 0: stride s and count 4 give -1.5s, -0.5s,
			// 0.5s, 1.5s.
			float baseX = 0f - strideX * 0.5f;
			for(int i = 0; i < cntObj; ++i) {
				float tarX = baseX;
				if(centerIndex < i) {
					tarX = baseX + strideX * (i - centerIndex);
				} else if(centerIndex > i) {
					tarX = baseX - strideX * (centerIndex - i);
				}
				result.Add(tarX);
			}
		}
		//	奇数
		else {
			// For an odd count, the middle object sits on 0: count 3 gives -s, 0, s.
			float baseX = 0f;
			for(int i = 0; i < cntObj; ++i) {
				float tarX = baseX;
				if(i < centerIndex) {
					tarX = baseX - (centerIndex - i) * strideX;
				} else if(i > centerIndex) {
					tarX = baseX + (i - centerIndex) * strideX;
				}
				result.Add(tarX);
			}
		}
		return result;
	}

	// 図鑑のカバー
	public static void SetCardCover(UITexture tex, bool bItem, int iValue)
	{
		if(tex == null) {
			return;
		}

		string ret = string.Empty;
		string rarity_ret = string.Empty;

		// Items use the "Armor_" prefix and characters use "Char_". The tier follows iValue
		// against the thresholds below.
		if (bItem) {
			ret = "Armor_";
		}else{
			ret = "Char_";
		}

		int iRarity_Normal = 0;
		int iRarity_Rare = 0;
		// Item thresholds are ≤0 Normal, ≤2 Rare, else Unique. Character thresholds are ≤2 Normal,
		// ≤4 Rare, else Unique. For example, a character with value 3 loads
		// "Icon/CardCovers/Char_Rare", and an item with value 3 loads "Armor_Unique".
		if(bItem) {
			iRarity_Normal = 0;
			iRarity_Rare = 2;
		} else {
			iRarity_Normal = 2;
			iRarity_Rare = 4;
		}

		if(iValue <= iRarity_Normal){
			rarity_ret = "Normal";
		} else if(iValue <= iRarity_Rare) {
			rarity_ret = "Rare";
		} else {
			rarity_ret = "Unique";
		}
		IconUtil.SetTexture(tex, IconUtil.GetCardCoverIconPath(string.Format("{0}{1}", ret, rarity_ret)));
	}

	public static void SetExploreTypeIcon(UITexture Tex_Icon,byte _type,bool bEnd)
	{
		string strName = string.Empty;
		// Types 0, 1 and 2 map to the mine, alchemy and spa icons. Any other type leaves the name
		// empty, giving just "Icon/Explore/" or "Icon/Explore/_end". Tex_Icon is not null-checked.
		switch(_type)
		{
		case 1:
			strName = "icon_explore_alchemy";
			break;
		case 0:
			strName = "icon_explore_mine";
			break;
		case 2:
			strName = "icon_explore_spa";
			break;
		}
		if(bEnd)
		{
			// The finished variant adds a suffix: type 2 with bEnd loads
			// "Icon/Explore/icon_explore_spa_end".
			strName = string.Format("{0}_end",strName);
		}

		string strPath = string.Format("{0}{1}",IconUtil.Dir_Explore,strName);
		Tex_Icon.mainTexture = SR_Global.Resource_Load_Texture2D(strPath);
	}

	public static void SetExploreTimeTypeIcon(byte _FarmType, byte _TimeType, UITexture _Texture)
	{
		string _Path = string.Empty;
	
		// The farm type picks the prefix and the time type picks the suffix index: 1→0, 3→1, 10→2.
		// Farm 1 with time 3 loads "Icon/Explore/alchemy_time_1". Unlisted values leave the prefix
		// or the suffix missing.
		switch(_FarmType)
		{
		case 0:
			_Path = "Icon/Explore/mine_time_";
			break;
		case 1:
			_Path = "Icon/Explore/alchemy_time_";
			break;
		case 2:
			_Path = "Icon/Explore/spa_time_";
			break;
		}

		switch(_TimeType)
		{
		case 1:
			_Path = string.Format("{0}{1}",_Path,0);
			break;
		case 3:
			_Path = string.Format("{0}{1}",_Path,1);
			break;
		case 10:
			_Path = string.Format("{0}{1}",_Path,2);
			break;
		}

		_Texture.mainTexture = SR_Global.Resource_Load_Texture2D(_Path);
	}

	// バトル発動　バトルスキル
	public static void SetBattleCryTex(UITexture Tex, string iconName)
	{
		// Tex must be non-null because mainTexture is read afterwards. If the spell-folder image
		// is not found, the default battle-cry icon is used.
		IconUtil.SetTexture(Tex, GetSpellIconPath(iconName));
		if(Tex.mainTexture == null) {
			Tex.mainTexture = IconUtil.LoadBattleCryDefTexture();
		}
	}

	// ギルドアイコン
	public static void SetGuildIcon(UITexture texUI, byte byIcon)
	{
		// The byte's decimal text is the file suffix: 5 gives "Icon/Guild/Guild_Icon_5".
		IconUtil.SetTexture(texUI, IconUtil.GetGuildIconPath(byIcon.ToString()));
	}

	// ギルドフレーム
	public static void SetGuildFrame(UITexture texUI, byte byFrame)
	{
		IconUtil.SetTexture(texUI, IconUtil.GetGuildFrameIconPath(byFrame.ToString()));
	}

	// ギルドバフアイコン
	public static void SetGuildBuffIcon(UISprite uiSprite, int iGuildBuffPID)
	{
		Info_Guild.Master_GuildBuff cMasterGuildBuff;
		// The lookup result is ignored. The overload below treats a null buff as not found and
		// empties the sprite name.
		MonoSingleton<Info_Manager>.instance.Guild.TryGetGuildBuff(iGuildBuffPID, out cMasterGuildBuff);
		IconUtil.SetGuildBuffIcon(uiSprite, cMasterGuildBuff);
	}

	// ギルドバフアイコン
	public static void SetGuildBuffIcon(UISprite uiSprite, Info_Guild.Master_GuildBuff buff)
	{
		if(uiSprite != null){
			uiSprite.spriteName = (buff == null) ? string.Empty : buff.BuffIconName;
		}
	}
	
	/// <summary>
	/// Unlisted content types fall to the combination icon. Every market, mode, guild and raid
	/// icon, and the default, is scaled by 0.7. BM_SHOP, ATTENDANCE and HEAVENLY_ISLAND keep 1.0.
	/// After MakePixelPerfect, the scale is computed from vec_OrgScale rather than the current
	/// scale, so repeated calls do not compound. For example, (1,1,1) with a market type becomes
	/// (0.7,0.7,0.7). sprite is not null-checked.
	/// </summary>
	public static void SetContentsIcon(UISprite sprite, Vector3 vec_OrgScale, Def.ECONTENTS_TYPE type, bool scaleCorrect = true){
		string strIcon = string.Empty;

		float scaleRate = 1.0f;
		switch(type)
		{
		case Def.ECONTENTS_TYPE.MARKET_NORMAL:
			strIcon = "icon_market_magical";
			scaleRate = 0.7f;
			break;
		case Def.ECONTENTS_TYPE.MARKET_HIDDEN:
			strIcon = "icon_market_mysteriousshop";
			scaleRate = 0.7f;
			break;
		case Def.ECONTENTS_TYPE.MARKET_BALCK:
			strIcon = "icon_market_blackmarket";
			scaleRate = 0.7f;
			break;
		case Def.ECONTENTS_TYPE.MODE_ARENA:
			strIcon = "icon_market_arena";
			scaleRate = 0.7f;
			break;
		case Def.ECONTENTS_TYPE.MODE_SUMMONERS_WAR:
			strIcon = "icon_market_summonerswar";
			scaleRate = 0.7f;
			break;
		case Def.ECONTENTS_TYPE.GUILD:
			strIcon = "icon_market_guild";
			scaleRate = 0.7f;
			break;
		case Def.ECONTENTS_TYPE.AKA_RAID:
			strIcon = "icon_market_Raid";
			scaleRate = 0.7f;
			break;
		case Def.ECONTENTS_TYPE.BM_SHOP:
			strIcon = "icon_lobby_magicbook";
			break;
		case Def.ECONTENTS_TYPE.ATTENDANCE:
			strIcon = "icon_active_attend";
			break;
		case Def.ECONTENTS_TYPE.HEAVENLY_ISLAND:
			strIcon = "icon_lobby_HeavenlyIsland";
			break;
		default:
			strIcon = "icon_common_combination";
			scaleRate = 0.7f;
			break;
		}
		sprite.spriteName = strIcon ;
		sprite.MakePixelPerfect();
		if(scaleCorrect) sprite.cachedTransform.localScale = vec_OrgScale * scaleRate;

	}
}
