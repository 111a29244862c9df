/*
 * Shows a tank's stats in a scrolling list for debugging. Awake binds a new adapter to the list
 * view; SetTank_AndViewStats then adds one entry per stats category and tells the adapter its data
 * changed. The nested adapter loads the cell prefab from Resources, clones it into shuttle views,
 * and when a shuttle enters it hands the entry at that position to a QADebugCell to render.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Defines;
using UnityEngine.UI;

public class QADebug : MonoBehaviour
{
    const int STATS_COUNT = 11;

    public EfficientAdapter _adapter;
    public List<EfficientAdapter.STData> _listData;
    public NUIListViewRaidReward _listView;

    public static GameObject InstantiatePrefab(GameObject goParent, GameObject goPrefab)
    {
        GameObject goInstance = (GameObject)Instantiate(goPrefab);
        goInstance.name = "QADebug_Param_View";

        goInstance.transform.SetParent(goParent.transform);
        return goInstance;
    }

    /// <summary>
    /// The adapter and list are created here, so SetTank_AndViewStats must run after Awake or it
    /// meets null fields; _listView should already be assigned for the binding to reach a view.
    /// </summary>
    private void Awake()
    {
        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_listView);
        _listData = new List<EfficientAdapter.STData>();
    }

    // Use this for initialization
    void Start()
    {

    }

    public void SetTank_AndViewStats(Tank tank)
    {
        for(int i = 0; i < STATS_COUNT; ++i)
        {
            EfficientAdapter.STData item = new EfficientAdapter.STData();
            // Enum arithmetic from SPEED: i = 0 gives SPEED and i = 10 the tenth value after it,
            // so the eleven categories must be consecutive starting at SPEED.
            item.eCategory = ((Defines.E_STATS_CATEGORIES)(Defines.E_STATS_CATEGORIES.SPEED + i));
            item.tank = tank;
            // Entries are appended without clearing, so each call adds another eleven to the same
            // list.
            _listData.Add(item);
        }
        
        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public class EfficientAdapter : NUIShuttleAdapter
    {
        public List<STData> _listData = new List<STData>();

        public EfficientAdapter()
        {
        }

        public void SetData(List<STData> listData)
        {
            // Keeps the caller's list reference rather than a copy, so later additions to it show
            // up in getCount.
            _listData = listData;
        }

        override public int getCount()
        {
            return _listData.Count;
        }

        override public int getShuttleCount()
        {
            return 20;
        }

        override public float getShuttleWidth()
        {
            return 115.0f;
        }

        /// <summary>
        /// Loads the prefab only while the caller's cached proto is null and writes it back through
        /// ref, so Resources.Load runs once per cache.
        /// </summary>
        override public RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SOrganize/QADebugCell")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        override public RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtInstance = (RectTransform)Instantiate(rtProto);

            rtInstance.name = "c" + iShuttleIdx;
            return rtInstance;
        }

        override public IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            // iPosition indexes _listData directly, so it must be below getCount.
            QADebugCell cell = rtCell.GetComponent<QADebugCell>();
            
            cell.Enter(_listData[iPosition]);

            yield return null;
        }

        override public IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }

        override public void OnCompleteDataSetChanged()
        {
        }

        public class STData
        {
            public Defines.E_STATS_CATEGORIES eCategory;
            public Tank tank;
        }
    }
}
