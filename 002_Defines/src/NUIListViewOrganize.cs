/*
 * A grid list view that lays a fixed pool of reused shuttle views into _iCellCount columns and
 * scrolls them vertically. NotifyDataSetChanged destroys the old pool, sizes and anchors the
 * content for the row count, places each shuttle and asks the adapter to fill it. Update then
 * moves any shuttle that crosses the top or bottom limit to the other end of the pool, empties it
 * once through OutShuttle, and refills it through EnterShuttle when it is back inside the limits
 * with a valid data position.
 */
using UnityEngine;
using ga.util;

[RequireComponent( typeof( UnityEngine.UI.ScrollRect ), typeof( UnityEngine.UI.Mask ), typeof( UnityEngine.UI.Image )  )]
public class NUIListViewOrganize : NUIBaseListView 
{
	/// <summary>
	/// Columns per row, used both for layout and for the wrap distance.
	/// </summary>
	public int _iCellCount = 4;
	
	public override void Update( )
	{
		if ( _Adapter == null)
		{
			return;
		}
		
		
		// The wrap distance is whole pool rows times row height, where getShuttleWidth serves as
		// the height. For example, 8 shuttles in 4 columns at 110 gives 2 × 110 = 220; with 7
		// shuttles, integer division yields 1 row.
		float fMoveMax = ( _Adapter.getShuttleCount( ) / _iCellCount ) * _Adapter.getShuttleWidth();
		
		for ( int i = 0; i < _listShuttle.Count; i++ )
		{
			Shuttle stChild = _listShuttle[i];
			
			// The shuttle's position inside the view is the content's y plus the shuttle's own y.
			float fPos = _rtContent.localPosition.y + stChild.rtShuttle.localPosition.y;
			
			bool bUpDown = fPos >= _fLimitTop;
			bool bDownUp = fPos <= _fLimitBottom;
			
			if ( bUpDown || bDownUp )
			{
				
				if ( bUpDown )
				{
					// eSide marks a shuttle that has already been emptied, so OutShuttle runs only
					// on the first crossing.
					if ( stChild.eSide == E_MOVE.NONE )
					{
						stChild.eSide = E_MOVE.DOWN;
						StartCoroutine( _Adapter.OutShuttle( stChild.rtShuttle , stChild.iIdx , stChild.iPosition ) );
					}
					
					// Moving down one pool moves the data position forward by the shuttle count
					// times the seek jump; 8 shuttles with jump 1 take position 3 to 11.
					stChild.iPosition += _Adapter.getShuttleCount( ) * _Adapter.getShuttleSeekJump( );
					
					// The offset is scaled by the shuttle's y scale so scaled views wrap by their
					// drawn height.
					float fMoveOffset = -1*(fMoveMax) * stChild.rtShuttle.localScale.y;
					stChild.rtShuttle.localPosition += new Vector3( 0, fMoveOffset, 0 );
				}
				else if ( bDownUp )
				{
					if ( stChild.eSide == E_MOVE.NONE )
					{
						stChild.eSide = E_MOVE.UP;
						StartCoroutine( _Adapter.OutShuttle( stChild.rtShuttle , stChild.iIdx , stChild.iPosition ) );
					}
					
					stChild.iPosition -= _Adapter.getShuttleCount( ) * _Adapter.getShuttleSeekJump( );
					
					float fMoveOffset = 1*(fMoveMax) * stChild.rtShuttle.localScale.y; 
					stChild.rtShuttle.localPosition += new Vector3( 0, fMoveOffset, 0 );
				}
			}
			else
			{
				// A shuttle whose position falls outside 0 to getCount - 1 stays marked and is not
				// refilled.
				if ( stChild.eSide != E_MOVE.NONE && stChild.iPosition >= 0 && stChild.iPosition < _Adapter.getCount( ) )
				{
					stChild.eSide = E_MOVE.NONE;
					StartCoroutine( _Adapter.EnterShuttle( stChild.rtShuttle , stChild.iIdx , stChild.iPosition ) );
				}
			}
		}
	}
	


	protected override void Clear( )
	{
		for ( int i = 0; i < _listShuttle.Count; i++ )
		{
			Shuttle stChild = _listShuttle[i];
			// DestroyImmediate removes the old views at once, before the rebuild adds new
			// children.
			DestroyImmediate( (stChild.rtShuttle ).gameObject );
		}
		
		_listShuttle.Clear( );
	}
	
	public override void NotifyDataSetChanged( bool bUpdatePos = true)
	{
		
		Debug.Log( "NotifyDataSetChanged " + bUpdatePos );
	
		Clear( );
	
		// Saved so the scroll position can be put back when bUpdatePos is false.
		Vector3 orgPos = _rtContent.position;
		
		
		RectTransform rtParent = GetComponent<RectTransform>( );
	
		
		RectTransform rtTemp = null;
		// rtTemp starts null so the adapter supplies its prototype, and the same reference then
		// feeds getShuttleView.
		RectTransform rtChild = _Adapter.getPrefab( ref rtTemp );
		
		float fShuttleHeight = _Adapter.getShuttleWidth( ) * rtChild.localScale.y;
		
		int iMaxCountPerOnce = _Adapter.getShuttleCount( );
		
		// Cells are items divided by the seek jump, rounded up, and rows are cells divided by
		// columns, rounded up. For example, 10 items, jump 1 and 4 columns give 10 cells and 2 + 1
		// = 3 rows.
		int iArrayCount = (int)Mathf.Ceil((float)_Adapter.getCount( ) / (float) (_Adapter.getShuttleSeekJump()) );
		
		int iRow = iArrayCount % _iCellCount != 0 ? 1 : 0 ;//나머지가 0이면 0 아니면 1
		
		int rows = iArrayCount / _iCellCount + iRow;
		
		float fHeightContent = rows * fShuttleHeight;
		
		float horizonWidth = rtChild.sizeDelta.x * rtChild.localScale.x + 2f ;
		
		Vector2 v2 = _rtContent.sizeDelta;
		v2.x = _rtContent.sizeDelta.x;
		v2.y = 0 - fHeightContent;
		_rtContent.sizeDelta = v2;
		
		Vector2 v3 = _rtContent.anchorMin;
		v3.x = 0f;
		v3.y = 1f;
		_rtContent.anchorMin = v3;
		_rtContent.anchorMax = Vector2.one;
		
		Vector2 v4 = _rtContent.pivot;
		v4.x = 0.5f;
		v4.y = 0f;
		_rtContent.pivot = v4;
		
		Vector2 v5 = _rtContent.anchoredPosition;
		v5.x = _rtContent.anchoredPosition.x;
		v5.y = 0;
		_rtContent.anchoredPosition = v5;
		
		bool bIsScroll = true;
		
		// Scrolling is switched off when the rows fit the view. For example, a height of 400 at
		// 110 per row gives ceil(3.64) = 4, so 3 rows or fewer do not scroll.
		if ( rows < Mathf.Ceil( ( rtParent.rect.height ) / fShuttleHeight) )
		{
			bIsScroll = false;
		}
		
		UnityEngine.UI.ScrollRect rt = GetComponent<UnityEngine.UI.ScrollRect>();
		rt.enabled = bIsScroll;
		rt.StopMovement( );
		
		Vector2 v = new Vector2( 0.5f, 1f );
		
		// Half the spare width, used to offset the first column.
		float fWidthCenter = -( rtParent.sizeDelta.x - ( rtChild.sizeDelta.x ) ) * 0.5f;
		
		// Builds at most getShuttleCount views, and fewer when there are fewer cells.
		for ( int i = 0, iInitCount = Mathf.Min( iMaxCountPerOnce, iArrayCount ); i < iInitCount; i++ )
		{		
			rtChild = _Adapter.getShuttleView( ref rtTemp , i );
			rtChild.pivot = v;
			rtChild.SetParent( _rtContent, false );
			
			Vector3 posTemp = rtChild.localPosition;
			posTemp.x = fWidthCenter +( _Adapter.getHorizonWidth( ) ) + ( horizonWidth + _Adapter.getHorizonWidth( ) ) * ( i% _iCellCount);
			posTemp.y = -( fShuttleHeight * ( i / _iCellCount ));
			posTemp.z = 0;
			
			rtChild.localPosition = posTemp;
			
			Shuttle stChild = new Shuttle();
			
			stChild.rtShuttle = rtChild;
			stChild.iIdx = i;
			// Shuttle i starts at data position i times the seek jump, matching the position
			// passed to EnterShuttle.
			stChild.iPosition = stChild.iIdx * ( _Adapter.getShuttleSeekJump( ) );
			
			_listShuttle.Add( stChild );
			
			if ( bUpdatePos )
			{
				StartCoroutine( _Adapter.EnterShuttle( rtChild, stChild.iIdx , stChild.iIdx * ( _Adapter.getShuttleSeekJump( ) ) ) );
			}
			else
			{
				StartCoroutine(	_Adapter.EnterShuttle( rtChild, stChild.iIdx , stChild.iIdx * ( _Adapter.getShuttleSeekJump( ) ) ) );
			}
		}
		
		InitLimitLine( );
		
		if ( !bUpdatePos )
		{
			_rtContent.position = orgPos; 
		}
		
		
		_Adapter.OnCompleteDataSetChanged( );
	}
}
