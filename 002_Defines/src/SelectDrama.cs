/*
 * Lists drama episodes in a recycled vertical scroll list and opens the chosen one. PreStart
 * stores the static instance and starts CoLoad. CoLoad polls GamePatchManager._bComplete every
 * TWEEN_DELAY seconds, then InitDrama builds a list with no repeated names from DramaManager and
 * hands it to EfficientAdapterDrama. The adapter clones a "btnCell" prototype for its cells, fills
 * each one through CellSelectDrama.Enter, and wires its button to OnClick, which picks the next
 * scene from the clicked entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectDrama : NUIGameScene {

	enum E_EPISODE {
		INTRO = 1,
		DRAMA = 2,
	}

	public static bool 			_bUse = false;

	NUIListViewVertical _lvDrama;
	EfficientAdapterDrama _adapterDrama;
	public static bool _bCheck = false;

	public static SelectDrama _this = null;
	public override bool OnPreDestroy() {
		MonoBehaviour.DestroyImmediate(gameObject);
		return false;
	}

	public class EfficientAdapterDrama : NUIShuttleAdapter {
		private List<DramaByteData.Param> _listData;

		public EfficientAdapterDrama()
		{
		}

		public void OnDestroy() {
			_listData.Clear();
		}

		public void SetData(List<DramaByteData.Param> listData) {
			_listData = listData;
		}

		public override int getCount() {
			return _listData.Count;
		}

		public override int getShuttleCount() {
			return 20;
		}

		public override float getShuttleWidth() {
			return 50.0f;
		}

		public override RectTransform getPrefab(ref RectTransform rtProto) {
			// The prototype is looked up in the scene once and written back through ref, so later
			// calls return the stored one.
			if (null == rtProto) {
				GameObject goCell = GameObject.Find("btnCell");
				rtProto = goCell.GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx) {
			RectTransform goCell = (RectTransform)MonoBehaviour.Instantiate(rtProto);
			goCell.name = "c" + iShuttleIdx;

			// The listener captures this clone, so a click reads whatever entry EnterShuttle last
			// put into the cell.
			goCell.GetComponent<Button>().onClick.AddListener(() => SelectDrama._this.OnClick(goCell));

			return goCell;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition) {
			DramaByteData.Param data = _listData[iPosition];

			CellSelectDrama cell = rtCell.GetComponent<CellSelectDrama>();
			cell.Enter(data);

			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition) {
			yield return null;
		}

		public override void OnCompleteDataSetChanged() { }
	}

	public override void PreStart(object[] aoParam) {
		_this = this;
		base.PreStart(aoParam);
		_bUse = true;
		_bCheck = true;

		StartCoroutine(CoLoad());
	}
	#region Load Character Data
	IEnumerator CoLoad()
	{	
		while (!GamePatchManager._bComplete)
		{
			yield return new WaitForSeconds(TWEEN_DELAY);
		}
		InitDrama();
	}

	void InitDrama() {

		_lvDrama = GameObject.Find("ScrollRect").GetComponent<NUIListViewVertical>();

		List<DramaByteData.Param> listDrama = new List<DramaByteData.Param>();
		Dictionary<string, DramaByteData.Param> dicDrama = new Dictionary<string, DramaByteData.Param>();
		List<DramaByteData.Param> listParam = DramaManager.GetList();
		// Each source row adds up to two entries: the row itself under strName1, and a copy built
		// from its second-name fields. A row is skipped entirely if either of its names is already
		// listed. For example, rows A("x","y") and B("y","") give "x" and "y" from A, and B is
		// dropped.
		for (int i = 0; i < listParam.Count; ++i) {
			if (dicDrama.ContainsKey(listParam[i].strName1)) {
				continue;
			}
			if (dicDrama.ContainsKey(listParam[i].strName2)) {
				continue;
			}

			if (!string.IsNullOrEmpty(listParam[i].strName1)) {
				dicDrama.Add(listParam[i].strName1, listParam[i]);
				listDrama.Add(listParam[i]);
			}
			if (!string.IsNullOrEmpty(listParam[i].strName2)) {
				// The copy moves the second-name, sound, digest and chapter fields into the first
				// slots, so cells and OnClick read it like a normal entry.
				DramaByteData.Param p = new DramaByteData.Param();
				p.iEpisodeId = listParam[i].iEpisodeId;
				p.iWhat = listParam[i].iWhat;
				p.strName1 = listParam[i].strName2;
				p.strName2 = listParam[i].strName2;
				p.strSoundName1 = listParam[i].strSoundName2;
				p.iDigestCnt1 = listParam[i].iDigestCnt2;
				p.iChapter1 = listParam[i].iChapter2;

				dicDrama.Add(p.strName1, p);
				listDrama.Add(p);
			}
		}

		_adapterDrama = new EfficientAdapterDrama();
		_adapterDrama.SetScrollView(_lvDrama);
		_adapterDrama.SetData(listDrama);
		_adapterDrama.notifyDataSetChanged(true);
	}
	#endregion
	public void OnClick(RectTransform rt) {

		DramaByteData.Param data = rt.GetComponent<CellSelectDrama>()._dataEpisode;

		// Entries named "question" open SPersonality. Otherwise iWhat 1 opens SDrama as STORY with
		// strName1, iWhat 2 opens it as END_DRAMA with strName2, and any other value only logs.
		if (data.strName1.CompareTo("question") == 0) {
			App.sceneManager.ChangeScene("SPersonality", true);
		} else {

			switch (data.iWhat) {
			case (int)E_EPISODE.INTRO:
				App.sceneManager.ChangeScene("SDrama", true, data.iEpisodeId, Defines.E_EPISODE_TYPE.STORY, data.strName1);
				break;
			case (int)E_EPISODE.DRAMA:
				App.sceneManager.ChangeScene("SDrama", true, data.iEpisodeId, Defines.E_EPISODE_TYPE.END_DRAMA, data.strName2);
				break;
			}
		}
		Debug.Log(data.strName1);
	}
}
