// Stand-in for NGUI's sprite widgets: UIBasicSprite, UISprite (a named sprite of a UIAtlas), UITexture (a texture
// or material drawn as a widget), and the atlas with its sprite data.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
	}

	public enum Flip
	{
		Nothing,
		Vertically,
	}

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	// The atlas entry of the current sprite, or null when there is no atlas or no such sprite.
	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	public override Texture mainTexture
	{
		get { return mAtlas != null ? mAtlas.texture : null; }
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && mType == Type.Simple)
			SetDimensions(sp.width, sp.height);
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Shader mShader;

	public override Texture mainTexture
	{
		get
		{
			if (mTexture != null)
				return mTexture;
			return mMat != null ? mMat.mainTexture : null;
		}
		set { mTexture = value; }
	}

	public Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	public Shader shader
	{
		get { return mMat != null ? mMat.shader : mShader; }
		set
		{
			if (mMat != null)
				mMat.shader = value;
			else
				mShader = value;
		}
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex != null)
			SetDimensions(tex.width, tex.height);
	}
}

[Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x = 0;
	public int y = 0;
	public int width = 0;
	public int height = 0;
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material material;
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public Material spriteMaterial
	{
		get { return material; }
		set { material = value; }
	}

	public Texture texture { get { return material != null ? material.mainTexture : null; } }

	public List<UISpriteData> spriteList
	{
		get { return mSprites; }
		set { mSprites = value; }
	}

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name))
			return null;
		for (int i = 0; i < mSprites.Count; ++i)
		{
			if (mSprites[i] != null && mSprites[i].name == name)
				return mSprites[i];
		}
		return null;
	}
}

// A bitmap font asset; labels only keep a reference to it.
public class UIFont : MonoBehaviour
{
}
