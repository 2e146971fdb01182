/*
 * Abstract grid item that is filled from one data object, refreshed, and cleared.
 */
using UnityEngine;

public abstract class OverlappedItemBase : DragpanelItem
{
	public abstract void InitItem(object data);
	public abstract void RefreshItem();
	public abstract void DestroyItem();
}
