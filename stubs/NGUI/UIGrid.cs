// Stand-in for NGUI's UIGrid: lays its children out in cells of cellWidth x cellHeight, in child
// order, on Start and whenever repositionNow is set (on its next Update) or Reposition is called.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;

	/// <summary>Cells per row (Horizontal) or per column (Vertical); 0 means one unbroken line.</summary>
	public int maxPerLine = 0;

	public float cellWidth = 200f;

	public float cellHeight = 200f;

	/// <summary>Inactive children take no cell.</summary>
	public bool hideInactive = true;

	public bool repositionNow = false;

	protected virtual void Start()
	{
		Reposition();
	}

	protected virtual void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>
	/// Places the children: x grows to the right and y downwards (negative), starting at 0,0.
	/// </summary>
	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in transform)
		{
			if (hideInactive && !child.gameObject.activeSelf)
			{
				continue;
			}
			children.Add(child);
		}

		for (int i = 0; i < children.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			Transform t = children[i];
			float z = t.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
			{
				t.localPosition = new Vector3(along * cellWidth, -across * cellHeight, z);
			}
			else
			{
				t.localPosition = new Vector3(across * cellWidth, -along * cellHeight, z);
			}
		}
	}
}
