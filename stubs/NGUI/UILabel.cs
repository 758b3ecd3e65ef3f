// Stand-in for NGUI's UILabel: a text widget. It keeps its text and style; with ResizeFreely its size follows
// the printed text, measured with a fixed advance per character (half the font size for narrow characters, the
// full size for wide ones) since no font is rendered here.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	public enum Overflow
	{
		ShrinkContent,
		ResizeFreely,
	}

	public enum FontStyle
	{
		Normal,
	}

	[SerializeField] string mText = "";
	[SerializeField] UnityEngine.Object mFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] FontStyle mFontStyle = FontStyle.Normal;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] int mSpacingY = 0;

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null)
				value = "";
			if (mText == value)
				return;
			mText = value;
			ProcessText();
		}
	}

	// The font asset, a UIFont or a dynamic Font.
	public UnityEngine.Object ambigiousFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			mFontSize = value < 0 ? 0 : value;
			ProcessText();
		}
	}

	public FontStyle fontStyle
	{
		get { return mFontStyle; }
		set { mFontStyle = value; }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			mOverflow = value;
			ProcessText();
		}
	}

	public bool applyGradient
	{
		get { return mApplyGradient; }
		set { mApplyGradient = value; }
	}

	// The size the text takes when printed, without the widget's own bounds.
	public Vector2 printedSize
	{
		get
		{
			string[] lines = NGUIText.StripSymbols(mText).Split('\n');
			float w = 0f;
			for (int i = 0; i < lines.Length; ++i)
			{
				float lw = 0f;
				foreach (char c in lines[i])
					lw += c < 0x2E80 ? mFontSize * 0.5f : mFontSize;
				if (lw > w)
					w = lw;
			}
			float h = lines.Length * mFontSize + (lines.Length - 1) * mSpacingY;
			return new Vector2(w, h);
		}
	}

	void ProcessText()
	{
		if (mOverflow != Overflow.ResizeFreely)
			return;
		Vector2 size = printedSize;
		SetDimensions(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
	}
}
