// Stand-in for NGUI 3's UISprite, UIAtlas and UISpriteData: no art, a sprite is its name.
using System.Collections.Generic;

public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	string mSpriteName;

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
}

// An atlas is an asset, not a scene object: cloned sprites keep pointing at the same atlas.
public class UIAtlas : UnityEngine.Object
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData data in spriteList)
		{
			if (data != null && data.name == name) return data;
		}
		return null;
	}
}

[System.Serializable]
public class UISpriteData
{
	public string name;
}
