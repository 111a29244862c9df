using UnityEngine;

/// <summary>
/// A bag slot of the item screen that a dragged item can be dropped on. _bDragOnFrame is set while
/// an item cell is being dragged.
/// </summary>
public class DropMe : MonoBehaviour
{
	public bool _bDragOnFrame;
}
