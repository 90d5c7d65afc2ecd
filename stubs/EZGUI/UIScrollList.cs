// Stands in for the EZ GUI library's UIScrollList: items stacked top to bottom, shown as far as the view and the slider's scroll reach.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : ControlBase
{
	public UISlider slider;
	public Vector2 viewableArea;
	public SpriteBase selectedItem;
	public IUIObject lastClickedControl;
	protected List<SpriteBase> items = new List<SpriteBase>();
	protected List<SpriteBase> visibleItems = new List<SpriteBase>();
	protected List<SpriteBase> newItems = new List<SpriteBase>();
	private float contentExtents;

	public float ContentExtents
	{
		get { return this.contentExtents; }
	}

	public int Count
	{
		get { return this.items.Count; }
	}

	public virtual void Start()
	{
		this.PositionItems();
	}

	// The item waits, hidden, until the next LateUpdate lays it out.
	public void AddItem(SpriteBase item)
	{
		item.transform.parent = this.transform;
		item.gameObject.SetActive(false);
		this.newItems.Add(item);
	}

	public virtual void ClearList(bool destroy)
	{
		for (int i = 0; i < this.items.Count; i++)
		{
			if (destroy)
			{
				Object.Destroy(this.items[i].gameObject);
			}
			else
			{
				this.items[i].gameObject.SetActive(false);
			}
		}
		this.items.Clear();
		this.PositionItems();
	}

	public virtual void LateUpdate()
	{
		this.items.AddRange(this.newItems);
		this.newItems.Clear();
		this.PositionItems();
	}

	public void PositionItems()
	{
		this.contentExtents = 0f;
		for (int i = 0; i < this.items.Count; i++)
		{
			this.items[i].CalcSize();
			this.contentExtents += this.items[i].height;
		}
		float top = (this.slider != null ? this.slider.Value : 0f) * Mathf.Max(0f, this.contentExtents - this.viewableArea.y);
		float y = 0f;
		this.visibleItems.Clear();
		for (int i = 0; i < this.items.Count; i++)
		{
			SpriteBase item = this.items[i];
			item.transform.localPosition = new Vector3(0f, top - y - item.height / 2f, 0f);
			bool shown = y + item.height > top && y < top + this.viewableArea.y;
			item.gameObject.SetActive(shown);
			if (shown)
			{
				this.visibleItems.Add(item);
			}
			y += item.height;
		}
	}
}
