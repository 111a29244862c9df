/*
 * Shows a slide-in list for picking a party and feeds the choice back to the sortie screen held by
 * SSortie._this. Awake shows the spinner, registers the static instance, binds a new
 * EfficientAdapter to the list view and parks the frame off screen. Start fills 15 cell records,
 * refreshes the adapter, then slides the frame in and hides the spinner. The adapter's cell views
 * route clicks to OnClickCell, which moves the check mark, stores the chosen index in SSortie,
 * starts the team wheel rotating toward it and closes the panel with a slide-out and a delayed
 * destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using Defines;
using System.Collections.Generic;

public class MaskScrollParty : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; getShuttleView wires each new cell's click to this instance, so cells must be
	/// built after Awake has run.
	/// </summary>
	public static MaskScrollParty _this;

	public Button _btnTransBG;
	public GameObject _goMoveFrame;
	public NUIListViewVertical _listView;

	List<EfficientAdapter.STData> _listData;
	/// <summary>
	/// Holds the record of the currently checked cell; OnClickCell finds its view by reference
	/// comparison. If no index matches in SetList, it stays the empty record made in Awake.
	/// </summary>
	EfficientAdapter.STData _stLastCellData;

	EfficientAdapter _adapter;

	public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent)
	{
		var goInstance = Instantiate(goPrefab);
		goInstance.name = "MaskScrollParty";
		goInstance.transform.SetParent(goParent.transform);

		return goInstance;
	}

	void Awake()
	{
		Loading.ShowSpin();

		_this = this;

		_listData = new List<EfficientAdapter.STData>();
		_stLastCellData = new EfficientAdapter.STData();
		_adapter = new EfficientAdapter();

		_adapter.SetScrollView(_listView);

		//화면 밖으로 빠진 위치에서 시작
		AppUI.SetLocalPosition(_goMoveFrame.transform, float.NaN, 500f, float.NaN);
	}

	void Start()
	{
		// SetList runs before TweenIn because TweenIn hides the spinner that Awake showed.
		SetList();
		TweenIn();
	}

	void DestroyScene()
	{
		Destroy(gameObject);
	}

	private void SetList()
	{
		Debug.LogAzure("SetList");
		int iCnt = SharedData.listMyParty.Count;

		//UI -> 무조건 15개 데이터 셋팅
		for (int i = 0; i < 15; i++)
		{
			// Always exactly 15 records. With 10 parties, for example, indices 10 to 14 get IsLock
			// and keep the default composition, because both checks below compare i against the
			// party count.
			EfficientAdapter.STData cellData = new EfficientAdapter.STData();
			cellData.iPartyIdx = i;

			//클릭한 전적 포대 표시(열은 전적포대의 경우 미션이미지 표시)
			if (i == SSortie._this._iScrollPartyNum)
			{
				// The record whose index equals SSortie's current scroll index starts checked and
				// becomes the last-checked record.
				cellData.IsCheck = true;
				_stLastCellData = cellData;
			}

			if (i <= SharedData.listMyParty.Count - 1)
			{
				cellData.eComposition = SharedData.listMyParty[i].eMissionCompositionType;
			}

			if (iCnt-1 < i)//만약 부대가 10개만 있어도 15개 데이터를 받지만 리스트에는 10개까지만 보여진다
			{
				cellData.IsLock = true;
			}

			_listData.Add(cellData);
		}

		// SetData keeps this same list object, so the adapter reads these records directly.
		_adapter.SetData(_listData);
		_adapter.notifyDataSetChanged();
	}

	private void TweenIn()
	{
		Debug.LogAzure("TweenIn");
		// The on-screen y of 8 and the off-screen y of 500 both take 0.3 seconds, which matches
		// the Invoke delay in OnClickBack.
		iTween.MoveTo(_goMoveFrame, iTween.Hash("y", 8, "time", 0.3f));
		Loading.HideSpin();
	}

	private void TweenOut()
	{
		iTween.MoveTo(_goMoveFrame, iTween.Hash("y", 500, "time", 0.3f));
	}

	public void OnClickBack()
	{
		TweenOut();
		// Destroys the panel only after the slide-out tween has had its 0.3 seconds.
		Invoke("DestroyScene", 0.3f);
	}

	/// <summary>
	/// Every path returns true. Clicking a locked cell, whose index is not below the party count,
	/// changes the check mark but leaves the sortie state unchanged and the panel open.
	/// </summary>
	public bool OnClickCell(RectTransform rt)
	{
		if (null != SSortie._this)
		{
			//변경전 포대 값 처리 : 틀이 존재
			int iLastChildCnt = _listView._rtContent.transform.childCount;

			for (int i = 0; i < iLastChildCnt; i++)
			{
				var goChild = _listView._rtContent.transform.GetChild(i);

				var comp = goChild.GetComponent<cellPartySelect>();

				// Matching by reference finds the view currently showing the previously checked
				// record and clears its mark.
				if (comp._stData == _stLastCellData)
				{
					comp._stData.IsCheck = false;
					comp.SetCellColor(false);
				}
			}

			//현재 포대 값처리
			var component = rt.GetComponent<cellPartySelect>();
			// If the clicked cell was already checked, the loop above first set it false and this
			// flips it back to true, so it stays selected.
			component._stData.IsCheck = !component._stData.IsCheck;
			component.SetCellColor(component._stData.IsCheck);
			_stLastCellData = component._stData;

			int iCntParty = SharedData.listMyParty.Count;

			for (int i = 0; i < iCntParty; i++)
			{
				if (i == component._stData.iPartyIdx)
				{
					//현재의 포대 번호 저장
					SSortie._this._iPartyNum = i;

					//포대틀 이동 : 차이값만큼 빠르게 이동
					int iScrollCnt = 0;

					// Example: scroll index 2 and clicked index 5 give a difference of 3; because
					// 2 < 5 it calls the right move with count 3 and speed 10 + 4.5 = 14.5.
					iScrollCnt = SSortie._this._iScrollPartyNum - i;

					if (iScrollCnt < 0) iScrollCnt *= -1;

					if (SSortie._this._iScrollPartyNum < i)
						SSortie._this._teamList.OnMoveRight_ForDefaultParty(iScrollCnt, 10 + iScrollCnt * 1.5f);
					else
						SSortie._this._teamList.OnMoveLeft_ForDefaultParty(iScrollCnt, 10 + iScrollCnt * 1.5f);

					//틀 이동을 위해 스크롤 넘버 저장
					SSortie._this._iScrollPartyNum = i;

					//라디오 버튼 선택
					Toggle toggle = SSortie._this._sortFrame._rtPattern.transform.FindChild(string.Format("PatternToggles/toggle{0}", i)).GetComponent<Toggle>();
					// The scroll index is stored before this call so the wheel's MoveCell, which
					// runs on a later frame, shows the new party.
					SSortie._this.OnToggleParty(toggle);

					OnClickBack();

					return true;
				}
			}
		}

		return true;
	}
	public class EfficientAdapter : NUIShuttleAdapter
	{
		public class STData
		{
			public int iPartyIdx;
			public E_MISSION_COMPOSITION eComposition;
			public bool IsLock;
			public bool IsCheck;
		}

		//여러가지 데이터를 포함하고 있는 스크립트 -> class (MonoBehaviour를 받지 않는 클래스)
		List<STData> _listData = new List<STData>();

		public void SetData(List<STData> listData)
		{
			_listData = listData;
		}

		public override int getCount()
		{
			return _listData.Count;
		}

		/// <summary>
		/// Only 10 view objects are built; the list view recycles them across the 15 records.
		/// </summary>
		public override int getShuttleCount()
		{
			return 10;
		}

		public override float getShuttleWidth()
		{
			return 71f;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// Loads the prototype only when the caller's reference is still null, so the caller's
			// variable caches it.
			if (null == rtProto)
			{
				var goProto = (GameObject)Resources.Load("Prefab/Scene/SSortie/cellPartySelect");
				rtProto = goProto.GetComponent<RectTransform>();
			}

			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			// Each shuttle is a clone of the prototype, named by its shuttle slot, with its click
			// bound to OnClickCell.
			var rt = Instantiate(rtProto);
			rt.name = "c" + iShuttleIdx;

			var component = rt.GetComponent<cellPartySelect>();
			component.AddListener(MaskScrollParty._this.OnClickCell);

			return rt;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			var cell = rtCell.GetComponent<cellPartySelect>();
			// iPosition must index into _listData; the wheel checks 0 <= position < getCount
			// before re-entering a recycled shuttle.
			cell.Enter(_listData[iPosition]);

			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
		}
	}
}
