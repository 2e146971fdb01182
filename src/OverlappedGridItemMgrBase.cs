/*
 * Abstract factory that builds a cell's item slots and returns them by index.
 */
using UnityEngine;

public abstract class OverlappedGridItemMgrBase : MonoBehaviour
{
	public abstract void CreateItems(int itemCount, IOvrelappedItemCtrl itemCtrl);
	public abstract OverlappedItemBase GetItem(int index);
}
