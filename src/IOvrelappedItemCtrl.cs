/*
 * Abstract hook that an overlapped grid calls whenever its displayed page changes.
 */
using UnityEngine;

public abstract class IOvrelappedItemCtrl : MonoBehaviour
{
	public abstract void OnUpdatePage(int curPage, int totalPage);
}
