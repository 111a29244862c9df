/*
 * Runs the base-selection scene for development. PreStart places the list off-screen at x = 865
 * and creates the adapter. A coroutine then waits for GamePatchManager._bComplete, fills the list
 * from SharedData.stBaseList and slides it in to x = 365. Clicking a cell records the chosen base
 * in SDevelop._this, updates the base name and plays that base's music. Back slides the list out
 * again and returns to the previous scene once the tween completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DevelopBase : NUIBaseScene
{
	public static DevelopBase _this;
	
	public NUIListViewVertical _list;

	EfficientAdapter _adapter;
	
	public Transform _trBaseList;
	
	public override bool OnPreDestroy()
	{
		Destroy(gameObject);
		return true;
	}
	
	protected override void Awake()
	{
		// _this is set before base.Awake, so the static is already available while base setup
		// runs. It is later used by the adapter to route cell clicks.
		_this = this;
		base.Awake();
	}
	
	public override void PreStart(params object[] aoParam)
	{
		base.PreStart(aoParam);

		AppUI.SetLocalPosition(_trBaseList, 865f, float.NaN, float.NaN);

        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_list);

        StartCoroutine(CoPreStart2());
    }
	private IEnumerator CoPreStart2() 
	{
		// Polls every 0.01 s until patching has finished, because the text and base data read
		// below are not used before then.
		while (!GamePatchManager._bComplete) {
			yield return new WaitForSeconds(0.01f);
		}

        TextManager.Data stText = TextManager.Get(13111, TextManager.E_TYPE.TEXT);
        AppUI.SetText(GameObject.Find("BaseList/textList").GetComponent<Text>(), stText);

        List<Defines.STBaseGrowthData> listBase = SharedData.stBaseList.listBaseId;
		// The adapter holds the shared base list itself, not a copy. SetData must run before
		// notifyDataSetChanged because getCount reads _listData.
		_adapter.SetData(listBase);
		_adapter.notifyDataSetChanged(true);

        iTween.MoveTo(_trBaseList.gameObject, iTween.Hash("x", 365f, "time", TWEEN_TIME));
    }

    public bool OnClickCell(RectTransform rt)
    {
        // RedrawSelected supplies the base id, which is then used for both the name text and the
        // scene music.
        SDevelop._this._iSelectBase = rt.GetComponent<CellUnitRecruitBase>().RedrawSelected();
        SDevelop._this.SetTextBaseName(SDevelop._this._iSelectBase);

        SoundOutputManager.PlayBGMByBaseData(SoundOutputManager.E_SCENE.DEVELOP, SDevelop._this._iSelectBase);

        return false;
    }

	public override void OnClickBack(bool bHardwareBackButton = false)
    {
        Loading.ShowSpin(false);

        // The scene change is deferred. iTween calls OnTweenBack by name on this object once the
        // list has slid out, so renaming that method breaks the back navigation.
        iTween.MoveTo(_trBaseList.gameObject, iTween.Hash("x", 865f, "time", TWEEN_TIME, "oncompletetarget", gameObject, "oncomplete", "OnTweenBack"));
    }

    private void OnTweenBack()
    {
        App.sceneManager.BackScene();
    }

    //==================================================================================================
    public class EfficientAdapter : NUIShuttleAdapter
    {
        List<Defines.STBaseGrowthData> _listData;

        public void SetData(List<Defines.STBaseGrowthData> listData)
        {
            _listData = listData;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            // Ten cell views are created and reused for every base in the list.
            return 10;
        }

        public override float getShuttleWidth()
        {
            return 100.0f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SUnitManage/CellUnitRercuitBase")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtCell = (RectTransform)Instantiate(rtProto);
            rtCell.name = "c" + iShuttleIdx;
            CellUnitRecruitBase cell = rtCell.GetComponent<CellUnitRecruitBase>();
            // Each new view is initialised with the base selected at the time it is created.
            cell.Init(SDevelop._this._iSelectBase);
            // Clicks are routed through the static DevelopBase._this, which Awake must already
            // have set.
            cell.AddListener(DevelopBase._this.OnClickCell);

            return rtCell;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellUnitRecruitBase cell = rtCell.GetComponent<CellUnitRecruitBase>();
            cell.Enter(_listData[iPosition]);
            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellUnitRecruitBase cell = rtCell.GetComponent<CellUnitRecruitBase>();
            // Clears a view before it is reused, so it holds nothing from its previous entry.
            cell.Out();
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
            // Runs once the adapter has finished applying the data set.
            Loading.HideSpin(false);
        }
    }
}
