/*
 * Loads a mission map prefab and turns each of its grouped children into a mission button.
 * ChangeMap starts CoLoadMap only when this object is active in the hierarchy. CoLoadMap reads the
 * prefab from an asset bundle and places it under the list view content. It then pairs the
 * buttons, in child order, with entries of the mission list. Clicks go to OnClickMap, which moves
 * the hand marker and forwards the index to SMission2 or SMission3. OnClickMissionChange needs the
 * 1-based _dicButton keys and _iListCount filled by CoLoadMap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Defines;
using System.Text.RegularExpressions;

public class BlackBoard : NUIBaseScene
{
	public NUIListViewVertical		_lv;
	private BlackBoardHand			_hand;
	private Dictionary<int, Button> _dicButton;
	private GameObject				_goPrefab;
	private int						_iListCount;

	protected override void Awake()
	{
		base.Awake( );

		_dicButton = new Dictionary<int, Button>( );
	}

	public void ChangeMap( int iMapId, List<Defines.STBaseMission> listBaseMission, bool IsFavoriteMission = false, int iIdx = -1 )
	{
		Debug.LogCyan( "ChangeMap : " + iMapId );

		// The asset name inside the bundle is the map id prefixed by "ms_map", e.g. id 3 gives
		// "ms_map3".
		string strMapInfo = @"ms_map" + iMapId;

		if( gameObject.activeInHierarchy )
		{
			StartCoroutine( CoLoadMap( strMapInfo, listBaseMission, IsFavoriteMission, iIdx ) );
		}
	}

	private IEnumerator CoLoadMap( string strName, List<Defines.STBaseMission> listBaseMission, bool IsFavoriteMission, int iIdx )
	{
		// Destroys the previously instantiated map, so only one map sits under the content at a
		// time.
		if( null != _goPrefab )
		{
			Destroy( _goPrefab );
		}

		string strFullPath = "file:///" + Application.persistentDataPath + "/mission." + App.GetOS( );

		WWW www = new WWW( strFullPath );
		// Polls once per frame until the local bundle file has been read.
		while( false == www.isDone )
		{
			yield return null;
		}

		_goPrefab = ( GameObject )www.assetBundle.LoadAsset( strName, typeof( GameObject ) );
		// Unload(false) frees the bundle but keeps the loaded prefab usable for the Instantiate
		// below.
		www.assetBundle.Unload( false );
		www.Dispose( );
		www = null;

		// Reassigning to the instance means the Destroy above later removes the scene copy, not
		// the asset.
		_goPrefab = ( GameObject )Instantiate( _goPrefab );
		_goPrefab.transform.SetParent( _lv._rtContent, false );
		AppUI.SetAnchoredPos( _goPrefab.GetComponent<RectTransform>( ), 0, 0 );
		_goPrefab.name = strName;
		AppUI.SetTransparence( _goPrefab.GetComponent<Image>( ) );
		// Sets the scrollable content height to the map's own height.
		ResetScroll( _goPrefab.GetComponent<RectTransform>( ).sizeDelta.y );

		//손가락
		_hand = _goPrefab.transform.FindChild( "hand" ).gameObject.AddComponent<BlackBoardHand>( );

		int iCount = _goPrefab.transform.childCount;
		int iBtnIdx = 0;

		if( _dicButton.Count > 0 )
		{
			_dicButton.Clear( );
		}
		for( int i = 0; i < iCount; ++i )
		{
			Transform tr = _goPrefab.transform.GetChild( i );
			// Children with no children of their own are skipped and do not advance iBtnIdx.
			if( 0 == tr.childCount )
				continue;


			++iBtnIdx;

			Image imgState = tr.FindChild( "status" ).GetComponent<Image>( );
			imgState.enabled = true;
			AppUI.SetLocalScale( imgState.transform, TWEEN_TIME_08, TWEEN_TIME_08 );
			_iListCount = listBaseMission.Count;

			// The nth child that has children takes listBaseMission[n-1], so the list needs at
			// least as many entries as there are such children.
			Defines.STStoryMission stMissionHelper = ( STStoryMission )listBaseMission[ iBtnIdx - 1 ];
			SMission._this._ObtainMissionState.GetMissionClearState( stMissionHelper, imgState );

			Button btn = tr.FindChild( "btn" ).GetComponent<Button>( );
			// Keys run 1..n in child order, and the Clear above keeps them unique across reloads.
			_dicButton.Add( iBtnIdx, btn );
			AddListener( btn );
			EpisodeData.Param stEpisodeData = EpisodeManager.instance.GetEpisodeData( stMissionHelper.iEpisodeId );
			// Starts the icon fully transparent so the tween at the end of the loop fades it in.
			AppUI.SetColorA( btn.image, 0 );
			AppUI.SetImageByLocal( btn.image.gameObject, "img/" + stEpisodeData.strIconName + ".png" );

			// In favorite mode, a mission whose episode is missing from the favorites dictionary
			// is grayed out and disabled. SMission2 is consulted when it exists, otherwise
			// SMission3.
			if( IsFavoriteMission )
			{

				if( null != SMission2._this )
				{
					if( false == SMission2._this._dicFavoriteMission.ContainsKey( stMissionHelper.iEpisodeId ) )
					{
						AppUI.SetMaterial( btn.image, @"Shader/UI/GrayScale" );
						btn.interactable = false;
					}
				}
				else if( false == SMission3._this._dicFavoriteMission.ContainsKey( stMissionHelper.iEpisodeId ) )
				{
					AppUI.SetMaterial( btn.image, @"Shader/UI/GrayScale" );
					btn.interactable = false;
				}
			}


			iTween.ColorTo( btn.image.gameObject, iTween.Hash( "alpha", 1, "time", TWEEN_DELAY ) );
		}

		// Runs only after every button is registered, since OnClickMissionChange looks the button
		// up in _dicButton.
		if( iIdx > -1 )
		{
			OnClickMissionChange( iIdx, false );
			iIdx = -1;
		}
	}

	void AddListener( Button btn )
	{
		// The lambda captures this btn, so each listener passes its own button to OnClickMap.
		btn.onClick.AddListener( ( ) =>
		{
			OnClickMap( btn );
		} );
	}

	private void ResetScroll( float fHeight )
	{
		Debug.LogGreen( "fHeight  " + fHeight );
		RectTransform rtScroll = _lv.GetComponent<RectTransform>( );
		float fContentHeight = rtScroll.sizeDelta.y * 0.5f;
		AppUI.SetAnchoredPos( _lv._rtContent, y: fContentHeight );

		AppUI.SetSizeDelta( _lv._rtContent, y: fHeight );
	}

	public void OnClickMap( Button btn )
	{
		Loading.ShowSpin( false );

		// Strips every character except digits and dots from the parent's name, e.g. "map12"
		// becomes 12; the mission index is that value minus one.
		int iIdx = int.Parse( Regex.Replace( btn.transform.parent.name, @"[^0-9.]", string.Empty ) );

		Vector2 vBtnPos = btn.transform.parent.localPosition;
		// Places the hand at the button's position, raised by the button height minus 50.
		_hand.Show( new Vector3( vBtnPos.x, vBtnPos.y + btn.GetComponent<RectTransform>( ).sizeDelta.y - 50 ) );

		//SMissionが含まれていない場合は、つまりSMission2場合
		if( null == SMission3._this )
		{
			SMission2._this.OnClickCellChange( iIdx - 1 );
		}
		else
		{
			// Tweens the list out, refills it, then coTweenIn brings it back in.
			SMission3._this.TweenOut( false, false );
			//이벤트 미션.
			if( null == SMission2._this )
			{
				SMission3._this.SetList( iIdx - 1 , true );

			}
			else
			{
				SMission3._this.SetList( iIdx - 1, false );
			}
			StartCoroutine( coTweenIn( ) );


		}

	}

	private IEnumerator coTweenIn( )
	{
		yield return new WaitForSeconds(0.5f);
		if( null != SMission3._this )
		{
			SMission3._this.TweenIn( false );
		}
		yield return new WaitForSeconds(0.5f);
		Loading.HideSpin( false );
		yield return null;
	}

	public void OnClickMissionChange( int iIdx, bool IsFavorite = false )
	{
		Button btn = null;

		// Counts from the end of the list. With _iListCount 10, iIdx 0 picks key 10 and iIdx 9
		// picks key 1.
		btn = _dicButton[ _iListCount - iIdx ];

		Vector2 vBtnPos = btn.transform.parent.localPosition;
		_hand.Show( new Vector3( vBtnPos.x, vBtnPos.y + btn.GetComponent<RectTransform>( ).sizeDelta.y + - 50 ) );

		//대충 위치 맞춤.
		Vector3 v3Pos = _lv._rtContent.position;
		// Shifts the content by the hand's world y so the hand lands near the view's origin.
		v3Pos.y = _lv._rtContent.position.y - _hand.transform.position.y;
		_lv._rtContent.position = v3Pos;
		RectTransform rtScroll = _lv.GetComponent<RectTransform>( );
		float fContentHeight = rtScroll.sizeDelta.y * 0.5f;
		float fMaxContentHeight = _lv._rtContent.sizeDelta.y - fContentHeight;

		Vector2 v2ContentsPos = _lv._rtContent.anchoredPosition;
		// Clamps the scroll between half the viewport height and content height minus that half.
		// E.g. a viewport of 800 and content of 2000 give a range of 400 to 1600, so 100 becomes
		// 400 and 1800 becomes 1600.
		if( _lv._rtContent.anchoredPosition.y < fContentHeight )
		{
			v2ContentsPos.y = fContentHeight;
		}
		else if( _lv._rtContent.anchoredPosition.y > fMaxContentHeight )
		{
			v2ContentsPos.y = fMaxContentHeight;
		}
		_lv._rtContent.anchoredPosition = v2ContentsPos;

	}
}
