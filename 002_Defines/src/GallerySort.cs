/*
 * Runs a drop-down list of sort choices for the gallery scene. PreStart hides the list and wires
 * an adapter to the vertical list view. A coroutine then waits for patching before it builds the
 * entries: a text-table entry at position 0, then one entry per basement record. OnClickButton
 * opens the list. Picking a cell marks it selected, updates the button caption, closes the list
 * and passes the cell to SGallery. The adapter builds a pool of ten cell views from a prefab and
 * fills or clears them when the list view asks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GallerySort : NUIBaseScene
{
	public static GallerySort _this;

	public Image _imgListViewBG;
	public GameObject _goBG;
	public Text _textBtn;

    public NUIListViewVertical _lv;
    EfficientAdapter _adapter;

    public override void PreStart(params object[] aoParam)
	{
		// Must be set before any cell view is created, because getShuttleView reaches OnClickCell
		// through this static.
		_this = this;

		base.PreStart(aoParam);

		_goBG.SetActive(false);

		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_lv);

		StartCoroutine(CoPreStart2());
    }

    IEnumerator CoPreStart2()
    {
        // Polls once per frame, so the basement data below is read only after GamePatchManager
        // reports completion.
        while (false == GamePatchManager._bComplete)
        {
            yield return new WaitForEndOfFrame();
        }

		List<STData> listCell = new List<STData>();

        List<BaseByteData.Param> listBase = BasementManager.baseByteData.param.GetList();

        STData stData = new STData(0, TextManager.Get(40100).strText);
        // Flags the first entry as the initial choice; the caption set at the end of this method
        // matches it.
        stData.bSelected = true;
		listCell.Add(stData);

		int iCount = listBase.Count;

        for (int i = 0; i < iCount; ++i)
		{
            // Integer division turns the record id into a position, e.g. id 3005 gives 3.
            stData = new STData(listBase[i].iId / 1000, listBase[i].GetName());
			listCell.Add(stData);
		}

		_adapter.SetData(listCell);

        AppUI.SetText(_textBtn, listCell[0].strName);
    }

    public void OnClickButton()
	{
		_goBG.SetActive(true);
        // Asks the list view to refresh its cells each time the list is opened.
        _adapter.notifyDataSetChanged(true);
    }

	public void OnClickList()
	{
		_goBG.SetActive(false);
	}

    public bool OnClickCell(CellGallerySort cell)
    {
        Debug.Log(cell.name);

        cell.RedrawSelected();
        AppUI.SetText(_textBtn, cell._stData.strName);

        _goBG.SetActive(false);

        // Runs after the caption and the list are updated; returning true reports the click as
        // handled.
        SGallery._this.OnClickSort(cell);

        return true;
    }

	public class EfficientAdapter : NUIShuttleAdapter
	{
        List<STData> _listData;

        public EfficientAdapter()
		{
        }

        public void SetData(List<STData> listData)
		{
            _listData = listData;
		}

		public override int getCount()
		{
            return _listData.Count;
		}

		/// <summary>
		/// Size of the reusable cell-view pool; 70 is each cell's extent in the list view.
		/// </summary>
		public override int getShuttleCount()
		{
			return 10;
		}

		public override float getShuttleWidth()
		{
			return 70.0f;
		}


		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if (null == rtProto)
			{
				// The prefab is loaded only while rtProto is null, and it comes back through the
				// ref so that later getShuttleView calls reuse it.
				rtProto = Resources.Load<GameObject>("Prefab/Scene/SGallery/CellGallerySort").GetComponent<RectTransform>();
			}
			return rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtView = Object.Instantiate(rtProto);
			// Views are named "c" plus their pool index, e.g. "c3".
			rtView.name = "c" + iShuttleIdx;

			CellGallerySort cell = rtView.GetComponent<CellGallerySort>();
            cell.AddListener(GallerySort._this.OnClickCell);

			return rtView;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellGallerySort cell = rtCell.GetComponent<CellGallerySort>();

			// iPosition indexes _listData directly, so it must be from 0 up to but not including
			// getCount.
			cell.Enter(_listData[iPosition]);

			yield return null;
		}

		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellGallerySort cell = rtCell.GetComponent<CellGallerySort>();
			cell.Out();

			yield return null;
		}

        public override void OnCompleteDataSetChanged()
		{
            // Hides the loading spinner once the list view has finished rebuilding.
            Loading.HideSpin(false);
        }
    }




    public class STData
    {
        public int iPos;
        public string strName;

        public bool bSelected;

        public STData(int iPos, string strName)
        {
            this.iPos = iPos;
            this.strName = strName;
        }
    }
}
