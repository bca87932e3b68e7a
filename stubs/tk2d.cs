// Stand-in for 2D Toolkit (tk2d), which can't be had here; written from its calls in src/, not from
// tk2d's code. The art isn't here: a sprite collection holds names only, and a name it hasn't met
// gets a blank placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	/// <summary>The one collection that serves every sprite that isn't given one.</summary>
	public static readonly tk2dSpriteCollectionData Shared = new tk2dSpriteCollectionData();
	readonly List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id >= 0) return id;
		spriteNames.Add(name);
		return spriteNames.Count - 1;
	}

	public string NameOf(int id)
	{
		return id >= 0 && id < spriteNames.Count ? spriteNames[id] : "#" + id;
	}
}

public class tk2dSprite : Component
{
	tk2dSpriteCollectionData collection;
	public int spriteId = -1;
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;

	public tk2dSpriteCollectionData Collection
	{
		get { return collection ?? tk2dSpriteCollectionData.Shared; }
		set { collection = value; }
	}

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
	public Bounds GetBounds() { return new Bounds(transform.position, new Vector3(1, 1, 0)); }
}

public class tk2dSpriteAnimationClip
{
}

public class tk2dSpriteAnimator : Component
{
	public bool Playing { get; private set; }
	public string ClipName { get; private set; }
	public int Frame { get; private set; }

	public void Play() { Playing = true; }
	public void Play(string name) { ClipName = name; Playing = true; }
	public void Stop() { Playing = false; }
	public void SetFrame(int frame) { Frame = frame; }
}

public class tk2dTextMesh : Component
{
	public string text = "";
}

/// <summary>A clickable item; the start's tap raises OnClickUIItem.</summary>
public class tk2dUIItem : Component
{
	public bool isHoverEnabled;
	public GameObject sendMessageTarget;
	bool childOfAnotherUIItem;
	public event Action<tk2dUIItem> OnClickUIItem;

	public void InternalSetIsChildOfAnotherUIItem(bool state) { childOfAnotherUIItem = state; }

	public void Click()
	{
		if (OnClickUIItem != null) OnClickUIItem(this);
	}
}
