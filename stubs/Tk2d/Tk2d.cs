// Stand-in for 2D Toolkit: tk2dSprite (a sprite of a collection, by id or name, with a colour), sprite animation
// clips and libraries, tk2dSpriteAnimator (plays a clip frame by frame at its fps, setting the sprite, and calls
// AnimationCompleted when a clip that does not loop ends) and tk2dCamera (native resolution and zoom).
using System;
using UnityEngine;

// A sprite collection asset; the sprite definitions are not kept here.
public class tk2dSpriteCollectionData : MonoBehaviour
{
}

public class tk2dSprite : MonoBehaviour
{
	[SerializeField] int _spriteId = 0;
	[SerializeField] string _spriteName;
	[SerializeField] Color _color = Color.white;

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public void SetSprite(int newSpriteId)
	{
		_spriteId = newSpriteId;
		_spriteName = null;
	}

	public void SetSprite(string spriteName)
	{
		_spriteName = spriteName;
		_spriteId = -1;
	}
}

[Serializable]
public class tk2dSpriteAnimationFrame
{
	public int spriteId;
}

[Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop,
		Once,
	}

	public string name = "";
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Loop;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	[SerializeField] tk2dSpriteAnimation library;
	[SerializeField] int defaultClipId = 0;
	public bool playAutomatically = false;

	// Called when a clip that does not loop has played its last frame.
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	[NonSerialized] tk2dSpriteAnimationClip mCurrentClip;
	[NonSerialized] float mClipTime;
	[NonSerialized] bool mPlaying;

	public tk2dSpriteAnimation Library
	{
		get { return library; }
		set { library = value; }
	}

	public tk2dSpriteAnimationClip DefaultClip
	{
		get
		{
			if (library == null || library.clips == null || defaultClipId < 0 || defaultClipId >= library.clips.Length)
				return null;
			return library.clips[defaultClipId];
		}
	}

	void Start()
	{
		if (playAutomatically)
			Play();
	}

	public void Play()
	{
		Play(mCurrentClip ?? DefaultClip);
	}

	// Plays the clip from its first frame; without a clip or frames the play ends at once.
	public void Play(tk2dSpriteAnimationClip clip)
	{
		mCurrentClip = clip;
		mClipTime = 0f;
		mPlaying = true;
		SetFrame(0);
	}

	void Update()
	{
		if (!mPlaying)
			return;
		tk2dSpriteAnimationClip clip = mCurrentClip;
		int count = (clip != null && clip.frames != null) ? clip.frames.Length : 0;
		if (count == 0 || clip.fps <= 0f)
		{
			Finish(clip);
			return;
		}
		mClipTime += Time.deltaTime * clip.fps;
		int frame = (int)mClipTime;
		if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop)
		{
			SetFrame(frame % count);
		}
		else if (frame >= count)
		{
			SetFrame(count - 1);
			Finish(clip);
		}
		else
		{
			SetFrame(frame);
		}
	}

	void SetFrame(int index)
	{
		tk2dSpriteAnimationClip clip = mCurrentClip;
		if (clip == null || clip.frames == null || index < 0 || index >= clip.frames.Length || clip.frames[index] == null)
			return;
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if (sprite != null)
			sprite.SetSprite(clip.frames[index].spriteId);
	}

	void Finish(tk2dSpriteAnimationClip clip)
	{
		mPlaying = false;
		if (AnimationCompleted != null)
			AnimationCompleted(this, clip);
	}
}

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 1280;
	public int nativeResolutionHeight = 720;
	[SerializeField] float zoomFactor = 1f;

	// Zooming in shows less of the native resolution: the orthographic size is half the native height
	// divided by the zoom.
	public float ZoomFactor
	{
		get { return zoomFactor; }
		set
		{
			zoomFactor = Mathf.Max(0.01f, value);
			Camera cam = GetComponent<Camera>();
			if (cam != null)
				cam.orthographicSize = nativeResolutionHeight * 0.5f / zoomFactor;
		}
	}
}
