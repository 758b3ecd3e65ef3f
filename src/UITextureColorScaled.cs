using UnityEngine;

/// <summary>
/// Wraps a UITexture that shows an icon either in its own colours or dimmed to dark grey.
/// The icon setters go through IconUtil; the colour the texture had when wrapped is the "pure"
/// colour that SetPureColored brings back.
/// </summary>
public class UITextureColorScaled
{
	// Scale applied to the pure colour's RGB for the dark grey look; alpha is kept.
	private const float c_fGrayScale = 0.35f;

	private UITexture	_uiTex;
	private Color		_colorPure;

	public UITextureColorScaled(UITexture uiTex)
	{
		_uiTex = uiTex;
		_colorPure = uiTex != null ? uiTex.color : Color.white;
	}

	public static void CleanUp(ref UITextureColorScaled texColorScaled)
	{
		if (texColorScaled != null)
		{
			texColorScaled.Clear();
			texColorScaled = null;
		}
	}

	public void Clear()
	{
		_uiTex = null;
	}

	public void SetTexture(Texture tex)
	{
		if (_uiTex != null)
			_uiTex.mainTexture = tex;
	}

	public void SetSkillIcon(string strIconName)
	{
		IconUtil.SetSkillIcon(_uiTex, strIconName);
	}

	public void SetSkillIcon(Info_Skill.Master_Skill skillData, UISprite Tex_Frame)
	{
		if (_uiTex != null)
			IconUtil.SetSkillIcon(skillData, _uiTex, Tex_Frame);
	}

	public void SetCharIcon(int iPID, bool bCardFace = false)
	{
		IconUtil.SetCharIcon(_uiTex, iPID, bCardFace);
	}

	public void SetSpirit_CardImage(int iSpellPID)
	{
		IconUtil.SetSpirit_CardImage(_uiTex, iSpellPID);
	}

	public void SetSpellIcon(Info_Spell.Master_Spell spellData)
	{
		IconUtil.SetSpellIcon(_uiTex, spellData.strSpellIcon);
	}

	public void SetActiveColored(bool bColored)
	{
		if (bColored)
			SetPureColored();
		else
			SetGrayColored();
	}

	public void SetPureColored()
	{
		if (_uiTex != null)
			_uiTex.color = _colorPure;
	}

	public void SetGrayColored()
	{
		if (_uiTex != null)
			_uiTex.color = new Color(_colorPure.r * c_fGrayScale, _colorPure.g * c_fGrayScale, _colorPure.b * c_fGrayScale, _colorPure.a);
	}
}
