// Stand-in for NGUI's UITextList: a scrolling log of paragraphs shown on a label; the oldest paragraphs drop out
// past paragraphHistory.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;

	[System.NonSerialized] List<string> mParagraphs = new List<string>();

	public void Add(string text)
	{
		mParagraphs.Add(text ?? "");
		while (mParagraphs.Count > paragraphHistory && mParagraphs.Count > 0)
			mParagraphs.RemoveAt(0);
		UpdateLabel();
	}

	public void Clear()
	{
		mParagraphs.Clear();
		UpdateLabel();
	}

	// Lines of all kept paragraphs.
	public int GetTotalLines()
	{
		int lines = 0;
		for (int i = 0; i < mParagraphs.Count; ++i)
			lines += mParagraphs[i].Split('\n').Length;
		return lines;
	}

	void Start()
	{
		if (textLabel == null)
			textLabel = GetComponentInChildren<UILabel>();
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null)
			return;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < mParagraphs.Count; ++i)
		{
			if (i > 0)
				sb.Append('\n');
			sb.Append(mParagraphs[i]);
		}
		textLabel.text = sb.ToString();
	}
}
