/*
 * Slides in a raid mission banner panel, fills it with banner table entries of type 4, and lets
 * the player follow a banner link or open the raid rewards. Awake stores the instance, connects
 * the nested adapter to the banner list and starts the slide-in. SetBannerImage then shows the
 * player's event points, filters the banners and refreshes the adapter. The first time the adapter
 * loads its cell prefab, it clones a page-dot template once per banner, and OnGetNumber highlights
 * the current page. TweenOut slides the panel back to the x where InstantiatePrefab placed it and
 * can also destroy it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class RaidMissionBanner : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake. Banner cells send taps through it to OnClickBanner.
	/// </summary>
	public static RaidMissionBanner _this;
	public Image						_imgRaidBanner1;
	public Image						_imgRaidBanner2;
	public Image						_imgEventBanner;
	private EfficientAdapter 			_adapter;
	public 	NUIBannerList				_bannerList;
	public GameObject					_goBannerList;

	public Text							_txtCurContribution;
	public Text							_txtContributionCnt;
	public Text							_txtNextContribution;
	public Text							_txtNextContributionCnt;
	public Image 						_imgNextItemImg;
	public Text							_txtNextItemName;

	public static GameObject InstantiatePrefab(GameObject goParent, GameObject goPrefab)
	{
		GameObject goNew = (GameObject)GameObject.Instantiate(goPrefab);
		goNew.name = "RaidMissionBanner";
		goNew.transform.SetParent(goParent.transform);

		// Starts at local x -832, off to the left. TweenIn moves it to 0, and TweenOut returns it
		// to the same -832.
		AppUI.SetLocalPosition(goNew.transform, -832, float.NaN, float.NaN);

		return goNew;
	}

	void Awake()
	{
		_this = this;
		_adapter = new EfficientAdapter();
		_adapter.SetScrollView(_bannerList);
		TweenIn();
	}

	//===========================  EfficientAdapter  ===============================
	public class EfficientAdapter : NUIShuttleAdapter
	{	
		private List<BaseBannerByteData.Param> _listData;
		private List<Image> 	_listCursor;


		/// <summary>
		/// The cursor sprites are static: the first adapter loads them and later ones share them.
		/// Index 0 is the normal page dot and index 1 the selected one.
		/// </summary>
		private static Sprite[] _asprCursor;
		public EfficientAdapter()
		{
			_listCursor = new List<Image>();
			if(null == _asprCursor)
			{
				_asprCursor = new Sprite[2];

				_asprCursor[0] = AppUI.LoadSprite("img/base/icon_page");
				_asprCursor[1] = AppUI.LoadSprite("img/base/icon_page_select");
			}
		}

		public void SetData(List<BaseBannerByteData.Param> listData)
		{
			_listData = listData;
		}

		public override int getCount()
		{
			return _listData.Count;
		}
		public override int getShuttleCount()
		{
			// At most 5 views are created. With 3 banners only 3 are made, and with none, none.
			return System.Math.Min(5, _listData.Count);
		}

		public override float getShuttleWidth()
		{
			return 505;
		}


		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto)
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SMission/CellRaidMissionBanner")).GetComponent<RectTransform>();
			}

			// The page-dot template is found by scene path. It is destroyed after cloning, so this
			// block builds the dots only once.
			GameObject goEventcur0 = GameObject.Find("BannerList/eventcur0");
			if(null != goEventcur0)
			{
				if(0 == getShuttleCount())
				{
					goEventcur0.SetActive(false);
				}
				else
				{
					for(int i=0; i<getCount(); ++i)
					{
						GameObject goEventBanner = (GameObject)GameObject.Instantiate(goEventcur0);
						goEventBanner.name = "cur" + i;
						goEventBanner.transform.SetParent(GetScrollView().gameObject.transform);

						Vector3 vScale = goEventBanner.transform.localPosition;
						// Dots sit 28 units apart from the template's x, all at y -88. With the
						// template at 100, they land at 100, 128, 156 and so on.
						vScale.x = goEventcur0.transform.localPosition.x + (28 * i);
						vScale.y = -88f;
						goEventBanner.transform.localPosition = vScale;

						_listCursor.Add(goEventBanner.GetComponent<Image>());
					}

					Destroy(goEventcur0);
					// Highlights the first page as soon as the dots exist.
					OnGetNumber(0);
				}
			}

			return rtProto;
		}
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtNew = (RectTransform)GameObject.Instantiate(rtProto);
			rtNew.name = "c" + iShuttleIdx;

			CellRaidMissionBanner cell = rtNew.GetComponent<CellRaidMissionBanner>();
			// Binds by iShuttleIdx when the view is created. EnterShuttle binds it again for each
			// position the wheel brings it to.
			cell.Enter(_listData[iShuttleIdx]);
			// Binds each view once to the current panel's tap handler.
			cell.AddListner(RaidMissionBanner._this.OnClickBanner);


			return rtNew;
		}

		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			// Rebinds the view to the banner at iPosition when scrolling brings it into place.
			rtCell.GetComponent<CellRaidMissionBanner>().Enter(_listData[iPosition]);
			yield return null;
		}
			
		public override void OnGetNumber(int iNumber)
		{
			// No dots exist before getPrefab builds them, or when there are no banners.
			if(0 == _listCursor.Count)
				return;

			// Resets every dot to the normal sprite, then marks only iNumber as selected.
			for(int i=0, l=_listCursor.Count; i<l; ++i)
			{
				if(null != _listCursor[i])
				{
					AppUI.SetImage(_listCursor[i], _asprCursor[0]);
				}
			}

			if(null != _listCursor[iNumber])
			{
				AppUI.SetImage(_listCursor[iNumber], _asprCursor[1]);
			}
		}

		public override void OnCompleteDataSetChanged()
		{

		}

	}

    public void SetBannerImage(int iEpisodeId = 0, bool IsButtonForcedAble = false)
	{
		// Sizes the blackboard, then shows only the second raid banner and the list.
		AppUI.SetSizeDelta(transform.FindChild("blackboard").GetComponent<RectTransform>(), 549, 407);

		_imgRaidBanner1.gameObject.SetActive(false);
		_imgRaidBanner2.gameObject.SetActive(true);
		_imgEventBanner.gameObject.SetActive(false);
		_bannerList.gameObject.SetActive(true);

	    int iMyPoint = SharedData.stProperty.iEventPoint;
		AppUI.SetText(_txtContributionCnt, iMyPoint.ToString(), -1);
		AppUI.SetText(_txtCurContribution, TextManager.Get(43013, TextManager.E_TYPE.TEXT));

	    List<RaidRewardData.Param> arrayPoint = RaidRewardManager.GetTable().GetList();
	    int iArrayPoint = arrayPoint.Count;
	    int iNextRewardPoint = 0;
	    // Takes the first reward threshold above the player's points, in table order. With 120
	    // points and thresholds 100, 150, 200 it picks 150, and the subtraction below gives 30.
	    for (int i = 0; i < iArrayPoint; i++)
	    {
	        if (iMyPoint < arrayPoint[i].iPoint)
	        {
	            iNextRewardPoint = arrayPoint[i].iPoint;
	            break;
	        }
	    }
	    iNextRewardPoint = iNextRewardPoint - iMyPoint;
	    // If no threshold lies above the points, 0 minus the points is negative and is clamped to
	    // 0.
	    if (iNextRewardPoint < 0)
	    {
	        iNextRewardPoint = 0;
	    }

		List<BaseBannerByteData.Param> arrayRaidMissionBanner = new List<BaseBannerByteData.Param>();

		int iSize = BaseBannerManager.stData.param.Count;
		for (int i = 0; i < iSize; i++)
		{
			// Only banners of type 4 are kept.
			if (BaseBannerManager.stData.param[i].iType != 4)
				continue;
			arrayRaidMissionBanner.Add(BaseBannerManager.stData.param[i]);
		}

		_adapter.SetData(arrayRaidMissionBanner);
		_adapter.notifyDataSetChanged();

	}

	#region [애니메이션]
	public void TweenIn()
	{
		Loading.ShowSpin();
		// The spinner covers the 0.3 second slide; coLoading hides it after 0.4 seconds.
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", 0.3f));
		StartCoroutine(coLoading());
	}

	IEnumerator coLoading()
	{
		yield return new WaitForSeconds(0.4f);
		Loading.HideSpin();
		yield return null;
	}


	public void TweenOut(bool bDestroy = true)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", -832, "time", 0.3f));
		if(bDestroy)
			StartCoroutine(coDestroy());
	}

	IEnumerator coDestroy()
	{
		// Waits the same 0.3 seconds as the slide-out tween before destroying the panel.
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
		yield return null;
	}
	#endregion

	#region [이벤트 버튼]
	public bool OnClickBanner(RectTransform rt)
	{
		CellRaidMissionBanner cell = rt.GetComponent<CellRaidMissionBanner>();

		if (cell._stBanner.strBannerUrl.Contains("scene://"))
		{
			string strScene;
			int iScene;
			App.sceneManager.Parsing(cell._stBanner.strBannerUrl, out strScene, out iScene);

			if( -1 == iScene)
			{
				App.sceneManager.ChangeScene(strScene, false);
			}
			else 
			{
				App.sceneManager.ChangeScene(strScene, false, "Notice", iScene);
			}
		}
		else
		{
		    int iNetwork = (int)Defines.E_BANNER_NETWORK.INGAME_RAID;

		    if (SMission._eMission == global::Defines.E_MISSION.EMERGENCY)
		    {
		        iNetwork = (int)Defines.E_BANNER_NETWORK.EMERGENCY;
		    }
		}
		// Returns true on every path.
		return true;
	}

	public void OnClickReward()
    {
        // While the mission scene's shop flag is off, the reward list opens as a sub-scene;
        // otherwise the shop scene opens with Notice and 13.
        if (!SMission._this._bShopOpen)
        {
            App.sceneManager.AddSubScene(SMission._this.gameObject, "SMission/RaidRewardList", true, false);
        }
        else
        {
            App.sceneManager.ChangeScene("SShop", false, "Notice", 13);
        }
    }
    #endregion

    public void RefreshCell()
    {
        
    }

}
