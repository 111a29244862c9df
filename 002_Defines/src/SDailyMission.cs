using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SDailyMission : NUIGameScene
{

	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}

	public override void OnDestroy()
	{
		base.OnDestroy ();
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
	}

	/// <summary>
	/// 최초 로드시 씬의 구성을 어떻게 할 것인지 설정한다.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// 씬 호출 전. 더미 생성 전에 정해줄 요소는 이곳에서 배치한다.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		// The coroutine only yields one frame and does nothing else.
		StartCoroutine(coStart());
	}

	IEnumerator coStart()
	{

		yield return null;
	}
}
