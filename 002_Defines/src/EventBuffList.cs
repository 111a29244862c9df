/*
 * Lists the active event buffs. Start sends the request to the server and shows a spinner while it
 * waits. ResEventBuffSkill rebuilds the list from the reply, binds it to a recycling adapter and
 * clears _bStartServerComm. The coroutine polls that flag every 0.1 seconds to hide the spinner.
 * OnDestroy also clears it so the spinner never stays up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Defines;

	public class EventBuffList : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake to the most recent instance, so outside code can reach the open list.
		/// </summary>
		public static EventBuffList _this	= null;

		public NUIListViewVertical	_listView		= null;
		public Text					_textEmpty		= null;

		EfficientAdapter		_adaper			= null;

		List<STEventBuffData>	_listData		= null;

		bool					_bStartServerComm;

		public static void InstantiatePrefab(GameObject goPrefab, GameObject goParent) {
			GameObject go	= Instantiate(goPrefab);
			go.name			= "EventBuffList";
			
			go.transform.SetParent(goParent.transform, false);
		}

		void Awake() {
			EventBuffList._this = this;

			// NaN for z leaves that coordinate to AppUI's handling and sets x and y only.
			AppUI.SetLocalPosition(transform, -286f, -15f, float.NaN);
		}

		// Use this for initialization
		void Start () {
			_listData	= new List<STEventBuffData>();

			_adaper		= new EfficientAdapter();
			_adaper.SetScrollView(_listView);

			// The flag must be set before the request is sent, or the coroutine would hide the
			// spinner at once.
			_bStartServerComm = true;
			ProtoHandler._this.ReqEventBuffSkill();

			StartCoroutine( coStart() );
		}


		IEnumerator coStart()
		{
			Loading.ShowSpin(false);

			while(_bStartServerComm)
			{
				yield return new WaitForSeconds(0.1f);
			}
			Loading.HideSpin(false);

			yield return null;
		}

		public void Refresh()
		{
			// Re-sends the request without the spinner or the waiting flag. The reply goes through
			// ResEventBuffSkill as before.
			ProtoHandler._this.ReqEventBuffSkill();
		}

		public void OnClickExit()
		{
			Destroy(this.gameObject);
		}

		void OnDestroy()
		{
			if(_bStartServerComm)
			{
				_bStartServerComm = false;
				Loading.HideSpin(false);
			}
		}

		public void ResEventBuffSkill( EventBuffSkillRes res)
		{
			// Replaces the previous contents. The adapter holds the same list object, so both see
			// the change.
			_listData.Clear();


			// Only a null list shows the empty text (text 8044). An empty but non-null list hides
			// it and shows no rows.
			if( null != res.EventBuffList)
			{
				int Count = res.EventBuffList.Count;
				for(int i = 0; i < Count; ++i)
				{
					STEventBuffData Info = new STEventBuffData(res.EventBuffList[i]);
					
					_listData.Add(Info);
				}

				_adaper.SetData(_listData);
				_adaper.notifyDataSetChanged(true);
				_textEmpty.gameObject.SetActive(false);
			}
			else
			{
				_textEmpty.gameObject.SetActive(true);
				AppUI.SetText(_textEmpty, TextManager.Get(8044, TextManager.E_TYPE.TEXT));
			}
			
			
			_bStartServerComm = false;
		}
		
		/// <summary>
		/// Recycles six cell views, each 120 wide, over the entries in _listData. SetData must run
		/// before getCount is called.
		/// </summary>
		public class EfficientAdapter : NUIShuttleAdapter
		{
			List<STEventBuffData>	_listData	= null;

			public EfficientAdapter()
			{
				
			}

			public void SetData(List<STEventBuffData> listData) {
				_listData = listData;
			}

			public override int getCount() {
				return _listData.Count;
			}
			
			public override int getShuttleCount() {
				return 6;
			}

			public override float getShuttleWidth() {
				return 120;
			}
			
			/// <summary>
			/// The prefab is loaded once and then cached through the ref parameter.
			/// </summary>
			public override RectTransform getPrefab(ref RectTransform rtProto) {
				if(null == rtProto)
				{
					rtProto = ((GameObject)Resources.Load("Prefab/Scene/SShop/CellEventBuffList")).GetComponent<RectTransform>();
				}
				return rtProto;
			}
			
			public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx) {
				RectTransform rtCell	= Instantiate(rtProto);
				rtCell.name				= "c" + iShuttleIdx;
				return rtCell;
			}
			
			public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition) {
				CellEventBuffList cell = rtCell.GetComponent<CellEventBuffList>();
				// iPosition indexes the data list, and iShuttleIdx identifies the reused view.
				cell.Enter( _listData[iPosition]);
				yield return null;
			}
			
			public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition) {
				yield return null;
			}
			
			public override void OnCompleteDataSetChanged() {
				
			}
		}
	}
