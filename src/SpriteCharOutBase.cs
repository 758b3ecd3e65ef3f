/*
 * Base for effects that hold a SpriteDataPack after its character gives it up. The constructor
 * attaches the pack's instance root through SpriteDataPackMgr, so sdp must not be null. CleanUp
 * returns the pack with UnGet, and HandOverSpriteDataPack gives it to the caller. Both restore
 * meshes first and null the field, so whichever runs first takes the pack and any later call does
 * nothing.
 */
using UnityEngine;

public class SpriteCharOutBase
{
	protected int _iPID;

	protected SpriteDataPack _spriteDataPack;

	protected SpriteCharOutBase(int iPID, SpriteDataPack sdp)
	{
		_iPID = iPID;
		_spriteDataPack = sdp;
		SpriteDataPackMgr.Attach(_spriteDataPack.trInstRoot);
	}

	protected virtual void restoreMeshes()
	{
	}

	public void CleanUp()
	{
		if (_spriteDataPack != null)
		{
			restoreMeshes();
			SpriteDataPackMgr.UnGet(_iPID, _spriteDataPack);
			_spriteDataPack = null;
		}
	}

	public SpriteDataPack HandOverSpriteDataPack()
	{
		SpriteDataPack result = null;
		if (_spriteDataPack != null)
		{
			restoreMeshes();
			result = _spriteDataPack;
			_spriteDataPack = null;
		}
		return result;
	}
}
