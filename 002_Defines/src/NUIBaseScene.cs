/*
 * Base for scene components. Parameters set before Start reach PreStart, which starts the
 * CoPreStart coroutine that subclasses override. Every instance shares one static Canvas, looked
 * up by name on the first Awake that finds it. Teardown goes through OnPreDestroy, which sets
 * _bDestroying and calls OnDestroy by name after a delay; OnDestroy then clears the flag and
 * destroys the GameObject. Back navigation is handed to App.sceneManager.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 프로젝트에서 사용되는 스크립트들의 베이스이며, 버튼처리 등 공용으로 사용되는 함수들을 제공한다.
/// </summary>
public class NUIBaseScene : MonoBehaviour
{
	public const float TWEEN_TIME_08 = 0.8f;
	public const float TWEEN_TIME    = 0.3f;
	public const float TWEEN_DELAY   = 0.1f;

	[HideInInspector]
	public static Canvas _canvas = null;
	[HideInInspector]
	public bool			_bDestroying = false;

	protected object[] _aoParam;

	public virtual void OnDestroy()
	{
		_bDestroying = false;
		Destroy( this.gameObject );
	}

	public virtual bool OnPreDestroy()
	{
		_bDestroying = true;
		// Invoke looks the method up by its name string, so renaming OnDestroy would silently stop
		// this delayed teardown.
		Invoke( "OnDestroy", 1.0f );
		return true;
	}

	public virtual bool OnPreDestroy_Time( float fDestroyTime )
	{
		_bDestroying = true;
		Invoke( "OnDestroy", fDestroyTime );
		return true;
	}

	protected virtual void Awake()
	{
		if ( null == _canvas )
		{
			GameObject goCanvas = GameObject.Find( "Canvas" );
			if ( null != goCanvas )
				_canvas = goCanvas.GetComponent<Canvas>();
		}
	}
	public virtual void Start()
	{
		PreStart( _aoParam );
	}

	/// <summary>
	/// Start 전에 변수를 셋팅한다.
	/// </summary>
	public virtual void SetPreStartParams( params object[] aParam )
	{
		_aoParam = aParam;
	}

	/// <summary>
	/// Start 처리 중 자식 에게서 가장 먼저 불려진다.
	/// </summary>
	public virtual void PreStart( object[] aoParam )
	{
		StartCoroutine( CoPreStart( _aoParam ) );
	}

	public virtual IEnumerator CoPreStart( object[] aoParam )
	{
		yield return null;
	}

	public virtual void ReturnStart( string strLastScene, params object[] aParam )
	{
		Loading.HideSpin( false );
	}
	public virtual void Update()
	{
	}

	public virtual void OnClickBack( bool bHardwareBackButton = false )
	{
		App.sceneManager.BackScene2( bHardwareBackButton );
	}

	public void BackImmediately()
	{
		App.sceneManager.BackScene();
		// The scene manager goes back first; this object is then destroyed after TWEEN_DELAY,
		// which is 0.1 seconds.
		OnPreDestroy_Time( TWEEN_DELAY );
	}
}
