/*
 * Scrolls the battle-result reward list when it holds more than 12 entries. A coroutine waits
 * until SBattleResult's reward array is filled, then works out how many extra rows of 4 lie beyond
 * the first 12. Update then slides the contents left one step at a time, and each step waits for
 * the last reward of that step to finish. After that, Update clamps manual scrolling to a range
 * based on the row count. With fewer than 9 rewards, the viewport is instead shifted to x = -44.
 */
using UnityEngine;
using System.Collections;

public class ResultScrollRect : MonoBehaviour {

	public GameObject _goContents;
	public GameObject _goViewPort;
	GameObject[] _agoRewards;
	bool _IsStartProduction;
	int _iListLength;
	int _iResultLineCount;
	int _iDivide;
	int _iRemainder;
	int _iPage;
	/// <summary>
	/// Rewards per scroll step; step p waits on the reward at index 11 * p - 1.
	/// </summary>
	int _iProductionCnt_From12 = 11;
	int _iPageCnt = 1;
	int _iRareScrollLineCnt;
	
	System.Collections.Generic.List<ResultRewards> 	_listRare;

	// Use this for initialization
	void Start () {

		this._listRare = new System.Collections.Generic.List<ResultRewards>();

		this.StartCoroutine(this.coStart());
	}

	IEnumerator coStart()
	{
		// Polled every frame, because SBattleResult fills the array over time; both null and empty
		// arrays keep waiting.
		while(SBattleResult._this._agoRewards == null)
		{
			yield return new WaitForEndOfFrame();
		}
		while(SBattleResult._this._agoRewards.Length == 0)
		{
			yield return new WaitForEndOfFrame();
		}

		_iListLength = SBattleResult._this._agoRewards.Length;
		// Lists of 12 or fewer never set _agoRewards, so Update does nothing for them.
		if(_iListLength < 13)
		{
			if(_iListLength < 9)
			{
				AppUI.SetLocalPosition(_goViewPort.transform, -44, float.NaN, float.NaN);
			}
			yield break;
		}
		
		while(SBattleResult._this._agoRewards[_iListLength - 1] == null)
		{
			yield return new WaitForEndOfFrame();
		}
		this._agoRewards = SBattleResult._this._agoRewards;
		for(int i=0; i<_iListLength; i++)
		{
			if(this._agoRewards[i] == null)
				continue;
			ResultRewards rewardrare = this._agoRewards[i].GetComponent<ResultRewards>();
			if(rewardrare._stGainItem.IsRareDropItem)
			{
				this._listRare.Add(rewardrare);
			}
		}
		this._IsStartProduction = true;
		this._iResultLineCount = 0;
		// Example with 21 rewards: 9 lie beyond 12, so _iDivide = 2, _iRemainder = 1, the line
		// count is 3 and _iPage = 21/12 + 1 = 2.
		this._iDivide = (_iListLength-12)/4;
		this._iRemainder = (_iListLength-12)%4;
		this._iPage = _iListLength/12 + 1;
		Debug.LogYellow("Page : "+this._iPage+"Remainder : "+this._iRemainder);
		this._iResultLineCount = _iDivide;
		if(this._iRemainder > 0)
		{
			this._iResultLineCount++;
		}
		this._iRareScrollLineCnt = this._iResultLineCount;
		Transform trLastEffect = this._agoRewards[_iListLength - 1].transform;
		ResultRewards reward_ = trLastEffect.GetComponent<ResultRewards>();
		// Update already scrolls during this wait; reparenting afterwards and moving to the last
		// sibling draws this object above SBattleResult's other children.
		while(!reward_._IsExecution)
		{
			yield return new WaitForEndOfFrame();
		}
		this.transform.SetParent(SBattleResult._this.transform);
		this.transform.SetAsLastSibling();
		
		yield return null;
	}

	int _iRealLineCnt;
	float _fCurContentsPos;
	void MoveScroll()
	{
		AppUI.SetLocalPosition(this._goContents.transform, _fCurContentsPos, float.NaN, float.NaN);
	}

	// Update is called once per frame
	void Update () {
		if(this._IsStartProduction)
		{
			if(this._iPageCnt < this._iPage)
			{
				int iLastIndex = 0;
				// Example with 21 rewards on step 1: 11 is not above 20, so iLastIndex = 11 and
				// element 10 is checked.
				if(_iProductionCnt_From12 * this._iPageCnt > this._iListLength - 1)
				{
					iLastIndex = this._iListLength - 1;
				}else
				{
					iLastIndex = _iProductionCnt_From12 * this._iPageCnt;
				}
				GameObject goLast = this._agoRewards[iLastIndex - 1];
				if(goLast == null || goLast.GetComponent<ResultRewards>()._IsExecution)
				{
					// Each step moves at most 3 lines at 215 px each, and steps after the first
					// add a further -95. For example, 3 lines on step 1 target x = -645.
					if(this._iResultLineCount >= 3)
					{
						_iRealLineCnt = 3;
						_iResultLineCount -= _iRealLineCnt;
					}else
					{
						_iRealLineCnt = _iResultLineCount;
					}
					if(_iPageCnt == 1)
					{
						_fCurContentsPos += -215 * _iRealLineCnt;
					}else
					{
						_fCurContentsPos += -215 * _iRealLineCnt - 95;
					}
					// iTween moves x to the target over 0.3 s after a 0.1 s delay.
					iTween.MoveTo(_goContents, iTween.Hash("x",_fCurContentsPos, "time",0.3f, "delay",0.1f));

					this._iPageCnt++;
				}
			}else
			{
				this._IsStartProduction = false;
			}
		}
		else if(_agoRewards != null)
		{
			// Once the automatic scrolling ends, x is held between 95 and -250 per line; for 3
			// lines that is from -750 to 95.
			if(this._goContents.GetComponent<RectTransform>().anchoredPosition.x > 95)
			{
				AppUI.SetLocalPosition(this._goContents.transform, 95, float.NaN, float.NaN);
			}
			if(this._goContents.GetComponent<RectTransform>().anchoredPosition.x < this._iRareScrollLineCnt * - 250)
			{
				AppUI.SetLocalPosition(this._goContents.transform, this._iRareScrollLineCnt * - 250, float.NaN, float.NaN);
			}
		}
	}
}
