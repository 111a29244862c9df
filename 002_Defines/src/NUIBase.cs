/*
 * Base component that holds parameters given before Unity runs Start and passes them to PreStart
 * from Start, so subclasses override PreStart rather than Start; the other virtual hooks do
 * nothing by default.
 */
using UnityEngine;

/// <summary>
/// 프로젝트에서 사용되는 스크립트들의 베이스이며, 버튼처리 등 공용으로 사용되는 함수들을 제공한다.
/// </summary>
public class NUIBase : MonoBehaviour
{
	public const float TWEEN_TIME_08 = 0.8f;
	public const float TWEEN_TIME    = 0.3f;
	public const float TWEEN_DELAY   = 0.1f;
	
	protected object[] _aoParam;
	public virtual void SetPreStartParams( params object[] aParam )
	{
		_aoParam = aParam;
	}

	public virtual void PreStart( object[] aoParam ) {}
	
	public virtual void Awake()              {}
	public virtual void Start()              
	{
		PreStart( _aoParam );
	}
	public virtual void ReturnStart( string strLastScene, object[] aParam ) {}
	public virtual void Update()             {}
	public virtual void OnClickBack( bool bHardwareBackButton = false ) {}
}
