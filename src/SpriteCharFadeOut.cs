/*
 * Takes over a character's SpriteDataPack and fades its sprite color from opaque white toward zero
 * alpha, one DecAlpha step at a time, returning the pack through CleanUp when the fade finishes.
 */
using UnityEngine;

public class SpriteCharFadeOut : SpriteCharOutBase
{
	private Color _color;

	private SpriteCharFadeOut(int iPID, SpriteDataPack sdp)
		: base(iPID, sdp)
	{
		_color = Color.white;
	}

	public static SpriteCharFadeOut Create(ICharObj charObj)
	{
		SpriteCharFadeOut result = null;
		SpriteDataPack spriteDataPack = charObj.HandOverSpriteDataPack();
		if (spriteDataPack != null)
		{
			result = new SpriteCharFadeOut(charObj.GetPID(), spriteDataPack);
		}
		return result;
	}

	/// <summary>
	/// Alpha 1 with steps of 0.3 goes 0.7, 0.4, 0.1, then -0.2 clamps to 0 and returns true with
	/// CleanUp. Once the pack is gone it keeps returning true.
	/// </summary>
	public bool DecAlpha(float decAlpha)
	{
		if (_spriteDataPack == null)
		{
			return true;
		}
		float num = _color.a - decAlpha;
		bool flag = num <= 0f;
		_color.a = Mathf.Max(0f, num);
		_spriteDataPack.SetSpriteColor(ref _color);
		if (flag)
		{
			CleanUp();
		}
		return flag;
	}
}
