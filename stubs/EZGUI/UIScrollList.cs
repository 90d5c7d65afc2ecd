// Stands in for the EZ GUI library's UIScrollList: items stacked downwards, scrolled by the slider.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIScrollList : ControlBase
{
	public UISlider slider;
	public Vector2 viewableArea;
	public SpriteBase selectedItem;
	public IUIObject lastClickedControl;
	protected List<SpriteBase> items = new List<SpriteBase>(), visibleItems = new List<SpriteBase>(), newItems = new List<SpriteBase>();

	public float ContentExtents { get; private set; }

	public virtual void Start()
	{
		this.PositionItems();
	}

	public void AddItem(SpriteBase item)
	{
		item.transform.parent = this.transform;
		item.gameObject.SetActive(false);
		this.newItems.Add(item);
	}

	public virtual void ClearList(bool destroy)
	{
		foreach (SpriteBase item in this.items)
		{
			item.gameObject.SetActive(false);
			if (destroy)
			{
				Object.Destroy(item.gameObject);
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
		this.ContentExtents = this.items.Sum(item => item.height);
		// Item tops, down from the view's top.
		float y = -(this.slider != null ? this.slider.Value : 0f) * Mathf.Max(0f, this.ContentExtents - this.viewableArea.y);
		foreach (SpriteBase item in this.items)
		{
			item.transform.localPosition = new Vector3(0f, -y - item.height / 2f, 0f);
			item.gameObject.SetActive(y + item.height > 0f && y < this.viewableArea.y);
			y += item.height;
		}
		this.visibleItems = this.items.FindAll(item => item.gameObject.activeSelf);
	}
}
