/*
 * Lets the user drag a copy of _imgBaseIcon's sprite: when a drag begins, a temporary icon is
 * created under the nearest parent Canvas, each drag event moves it to the pointer, and the end of
 * the drag destroys it. _bDragOnFrame chooses how a drag may start: when off, only a mostly
 * horizontal first movement starts it; when on, the object's name must end in an index found in
 * SItem._this._DicItemData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// http://docs.unity3d.com/Documentation/Components/UnityEvents.html
/// https://bitbucket.org/Unity-Technologies/ui/downloads?tab=tags
/// </summary>
[RequireComponent(typeof(Image))]
public class DragMe : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	protected enum E_MOVE{
		NONE = 0,
		UP,
		DOWN,
		LEFT,
		RIGHT,
	}
	
	protected class Shuttle{
		public int iIdx;
		public int iPosition;
		public E_MOVE eSide;
		public RectTransform rtShuttle;
	}
	public GameObject _imgBaseIcon;
	
	private GameObject _DraggingIcon;
	private RectTransform _DraggingPlane;
	
	
	public bool _bDragOnFrame;

	public bool dragOnSurfaces = true;
	public bool clickOnChangeColor = true;


	public void OnBeginDrag( PointerEventData eventData ) {
		float dragX = Mathf.Abs (eventData.delta.x);
		float dragY = Mathf.Abs (eventData.delta.y);

		// Equal horizontal and vertical movement starts nothing, as does a mostly vertical one.
		if (false == _bDragOnFrame) {
			if ( dragX > dragY ) {
				StartDrag (eventData);
			}else if( dragY > dragX ){
				return;
			}
		} else {
			// Only the last character of the name is parsed, e.g. "frame4" gives 4.
			int idx = int.Parse (transform.name.Substring (transform.name.Length-1));
			if( SItem._this._DicItemData.ContainsKey( idx ) ){
				StartDrag (eventData);
			}
		}
	}

	private void StartDrag( PointerEventData eventData ) {
		Canvas canvas = FindInParents<Canvas>(gameObject);
		if( null == canvas ){
			Debug.LogError ("cavas was null");
			return;
		}
		
		_DraggingIcon = new GameObject("frameicon");
		_DraggingIcon.transform.SetParent(canvas.transform, false);
		_DraggingIcon.transform.SetAsLastSibling();
		
		Image image = _DraggingIcon.AddComponent<Image>();
		CanvasGroup group = _DraggingIcon.AddComponent<CanvasGroup>();
		// With raycasts off, the icon under the pointer does not catch pointer events, so objects
		// beneath it still receive them.
		group.blocksRaycasts = false;
		
		if( false == _bDragOnFrame ){
			image.sprite =  _imgBaseIcon.GetComponent<Image>().sprite;
		}else{
			// In frame mode the currently shown overrideSprite is copied instead of the base
			// sprite.
			image.sprite =  _imgBaseIcon.GetComponent<Image>().overrideSprite;
		}
		image.SetNativeSize();
		
		if( dragOnSurfaces ){
			_DraggingPlane = transform as RectTransform;
		}else{
			_DraggingPlane = canvas.transform as RectTransform;
		}
		SetDraggedPosition (eventData);
	}

	public void OnDrag( PointerEventData data ) {
		if (null == _DraggingIcon) {
			if( false == _bDragOnFrame ){
				return;
			}
		}else {
			SetDraggedPosition (data);
		}
	}

	public void OnEnterPoint(BaseEventData data){
	}
	
	public void SetCanvasOptions(bool b ){
		Transform transGrid = SItem._this._listView._rtContent;
		
		// Each content child needs a "cell" child with a CanvasGroup; both flags are set to b.
		for( int j=0; j<SItem._this._listView._rtContent.childCount; ++j ){
			CanvasGroup cg = transGrid.GetChild( j ).transform
				.FindChild( "cell" ).GetComponent<CanvasGroup>();
			cg.interactable = b;
			cg.blocksRaycasts = b;
		}
	}

	private void SetDraggedPosition ( PointerEventData data ) {
		// With dragOnSurfaces, the plane follows whichever RectTransform the pointer is over.
		if (dragOnSurfaces && null != data.pointerEnter && null != data.pointerEnter.transform as RectTransform ){
			_DraggingPlane = data.pointerEnter.transform as RectTransform;
		}
		
		RectTransform rt = _DraggingIcon.GetComponent<RectTransform> ();

		Vector3 globalMousePos;
		// When the screen point does not hit the plane, the icon stays where it was.
		if ( RectTransformUtility.ScreenPointToWorldPointInRectangle ( _DraggingPlane, data.position, data.pressEventCamera, out globalMousePos ) ) {
			rt.position = globalMousePos;
		}
	}

	public void OnEndDrag ( PointerEventData eventData ) {
		if (null != _DraggingIcon) {
			Destroy (_DraggingIcon);
		}
	}

	public static T FindInParents<T>( GameObject go ) where T : Component {
		if ( null == go ) {
			return null;
		}
		
		T comp = go.GetComponent<T> ();
		if (null != comp) {
			return comp;
		}

		// Stops at the first ancestor holding a T; returns null if none does.
		for ( Transform trans = go.transform.parent; trans != null && comp == null; trans = trans.parent ) {
			comp = trans.gameObject.GetComponent<T> ();
		}
		
		return comp;
	}
}
