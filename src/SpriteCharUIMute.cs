using UnityEngine;

/// <summary>
/// A menu character that plays no motion sounds.
/// </summary>
public class SpriteCharUIMute : SpriteCharUI
{
	public static SpriteCharUIMute Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
	{
		return createUI<SpriteCharUIMute>(uiChar, iPID, prefab, spriteLinker);
	}
}
