// Stand-in for NGUI 3's UILabel: holds its text; the printed size is estimated from it.
using UnityEngine;

public class UILabel : UIWidget
{
	// Each character is taken as fontSize wide and each line as fontSize tall.
	public int fontSize = 16;

	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public Vector2 printedSize
	{
		get
		{
			if (mText.Length == 0) return new Vector2(0f, 0f);
			string[] lines = mText.Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				if (line.Length > longest) longest = line.Length;
			}
			return new Vector2(longest * fontSize, lines.Length * fontSize);
		}
	}
}
