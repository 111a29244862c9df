/*
 * Builds the sliding banner panel of the mission screen: it tweens in on creation and shows a
 * paged banner list for event and character story missions, or two raid images for emergency
 * missions. SetBannerImage filters the banner table in BaseBannerManager by episode and banner
 * type and hands the result to the adapter. The adapter instantiates up to five banner cells,
 * refills them as the list pages and keeps a row of page cursor images in step with the current
 * page. TweenOut slides the panel back and, by default, destroys it after the tween time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class EventMissionBanner : MonoBehaviour {

    public static EventMissionBanner _this;
    public Image                        _imgRaidBanner1;    //< 레이드배너.
    public Image                        _imgRaidBanner2;    //< 레이드보상배너.
    public Image                        _imgEventBanner;    //캐릭터스토리용 이미지.

    public NUIBannerList                _bannerList;

    public GameObject           _goBannerList;

    EfficientAdapter            _adapter;

    public static GameObject InstantiatePrefab(GameObject goParent, GameObject goPrefab)
    {
        // Places the new panel under goParent at local x -832, the same x value TweenOut moves it
        // back to.
        GameObject obj = Instantiate(goPrefab);
        obj.name = "EventMissionBanner";
        obj.transform.SetParent(goParent.transform);
        AppUI.SetLocalPosition(obj.transform, -832, float.NaN, float.NaN);
        return obj;
    }

    void Awake()
    {
        // Sets _this so banner cells can reach OnClickBanner, builds the adapter on the banner
        // list and starts the slide-in.
        _this = this;

        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_bannerList);

        TweenIn();
    }

    //엑스트라 이벤트
    public void SetBannerImage_ForExtraEvent(int iBannerType)
    {
       
    }

    public void SetBannerImage(int iEpisodeId = 0, bool IsButtonForcedAble = false, int iBannerType = -1)
    {
        switch(SMission._eMission)
        {

            case Defines.E_MISSION.EVENT:
            case Defines.E_MISSION.CHARACTER_STORY:
                {
                // Event and character story missions use a 510 by 310 board and hide the raid and
                // story images, so the banner list is the content.
                AppUI.SetSizeDelta(transform.FindChild("blackboard").GetComponent<RectTransform>(), 510f, 310f);

                _imgRaidBanner1.gameObject.SetActive(false);
                _imgRaidBanner2.gameObject.SetActive(false);

                _imgEventBanner.gameObject.SetActive(false);

                var ArrowButtonRight = _bannerList.transform.FindChild("btnRight").gameObject;
                var ArrowButtonLeft = _bannerList.transform.FindChild("btnLeft").gameObject;

                // Arrows are hidden while SMission3 exists unless IsButtonForcedAble shows them
                // again; otherwise they keep their current state.
                if (SMission3._this != null)
                {
                    ArrowButtonRight.SetActive(false);
                    ArrowButtonLeft.SetActive(false);
                }

                if (IsButtonForcedAble)
                {
                    ArrowButtonRight.SetActive(true);
                    ArrowButtonLeft.SetActive(true);
                }

                List<BaseBannerByteData.Param> list = new List<BaseBannerByteData.Param>();
                // With iEpisodeId 0 and no banner type, only type 7 banners are kept. With a
                // banner type, banners of that type are kept if it is daily or character story, or
                // otherwise only if they name an episode. With an episode id, for example 5 with
                // type 12, type 3 banners of episode 5 and every type 12 banner are kept.
                for (int ii = BaseBannerManager.stData.param.Count, jj = 0; jj < ii; ++jj)
                {
                    //메인.
                    if (iEpisodeId == 0) //디폴트.
                    {
                        if(iBannerType == -1)
                        {
                            if (BaseBannerManager.stData.param[jj].iType == 7 && BaseBannerManager.stData.param[jj].iType != 2)
                            {
                                list.Add(BaseBannerManager.stData.param[jj]);
                            }
                        }
                        else //배너타입이 있는경우.
                        {
                            if(BaseBannerManager.stData.param[jj].iType == iBannerType && BaseBannerManager.stData.param[jj].iType != 2)
                            {
                                switch((Defines.E_EPISODE_TYPE)iBannerType)
                                {
                                    case Defines.E_EPISODE_TYPE.DAILY:
                                    case Defines.E_EPISODE_TYPE.CHARACTER_STORY:
                                        list.Add(BaseBannerManager.stData.param[jj]);
                                        break;
                                    default:
                                        if(BaseBannerManager.stData.param[jj].iEpisodeId > 0)
                                        {
                                            list.Add(BaseBannerManager.stData.param[jj]);
                                        }
                                        break;

                                }
                                
                            }
                        }
                    }
                    else //스테이지에서.
                    {
                        //국가별 스테이지.
                        if (BaseBannerManager.stData.param[jj].iType == 3 && BaseBannerManager.stData.param[jj].iEpisodeId == iEpisodeId)
                        {
                            list.Add(BaseBannerManager.stData.param[jj]);
                        }
                        else if (BaseBannerManager.stData.param[jj].iType == iBannerType && BaseBannerManager.stData.param[jj].iType >= 10)
                        {
                            list.Add(BaseBannerManager.stData.param[jj]);
                        }
                    }
                }

                    // The adapter shows only this filtered list; with an empty list, getPrefab
                    // hides the cursor template instead of building cursors.
                    _adapter.SetData(list);
                    _adapter.notifyDataSetChanged(true);
               }
                break;
            case Defines.E_MISSION.EMERGENCY:
                // Emergency missions use a larger 549 by 407 board, show both raid images and hide
                // the banner list entirely; other mission kinds change nothing.
                AppUI.SetSizeDelta(transform.FindChild("blackboard").GetComponent<RectTransform>(), 549f, 407f);

                _imgRaidBanner1.gameObject.SetActive(true);
                _imgRaidBanner2.gameObject.SetActive(true);

                _imgEventBanner.gameObject.SetActive(false);

                _bannerList.gameObject.SetActive(false);
                break;
        }
    }

    public void TweenIn()
    {
        // Shows the loading spinner during the 0.3 second slide; coLoading hides it 0.4 seconds
        // later.
        Loading.ShowSpin();

        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "time", 0.3f));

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
        // Slides back to x -832; with bDestroy set, the object is destroyed after 0.3 seconds,
        // matching the tween time.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -832, "time", 0.3f));

        if (bDestroy)
            StartCoroutine(coDestroy());
    }

    IEnumerator coDestroy()
    {
        yield return new WaitForSeconds(0.3f);
        Destroy(this.gameObject);
        yield return null;
    }
	
    public bool OnClickBanner(RectTransform rt)
	{
        // Click callback for banner cells; it does nothing and reports the click as handled.
        return true;
    }	
    
	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<BaseBannerByteData.Param> _listData;

        List<Image> _listCursor;
        /// <summary>
        /// Cursor sprites are loaded once and shared by all adapters: 0 for an unselected page, 1
        /// for the selected one.
        /// </summary>
        static Sprite[] _asprCursor;

        public EfficientAdapter()
        {
            _listCursor = new List<Image>();

            if(null == _asprCursor)
            {
                _asprCursor     = new Sprite[2];
                _asprCursor[0]  = AppUI.LoadSprite("img/base/icon_page");
                _asprCursor[1]  = AppUI.LoadSprite("img/base/icon_page_select");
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
            // At most five cells are created; with fewer banners there is one cell per banner.
            return System.Math.Min(5, _listData.Count);
		}
		public override float getShuttleWidth()
		{
			return 480f;
		}
        // 스크롤뷰에서 사용하는 복제형첨프리팹 넣을 위치.
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if(null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SMission/CellEventBanner")).GetComponent<RectTransform>();
            }

            // The cursor template is found by the scene path BannerList/eventcur0. One cursor is
            // cloned per banner, each 28 units further right than the last; for example the third
            // sits at template x + 56. The template is then destroyed, so the Find fails on later
            // calls and cursors are built only once.
            GameObject goCurPrefab = GameObject.Find("BannerList/eventcur0");
            if(null != goCurPrefab)
            {
                if(getShuttleCount() == 0)
                {
                    goCurPrefab.SetActive(false);
                }
                else
                {
                    for (int ii = 0; ii < getCount(); ++ii)
                    {
                        GameObject goCursor = Instantiate(goCurPrefab);
                        goCursor.name = "cur" + ii;
                        goCursor.transform.SetParent(GetScrollView().gameObject.transform);
                        Vector3 pos = goCursor.transform.localPosition;
                        pos.x = (goCurPrefab.transform.localPosition.x + (28 * ii));
                        pos.y = goCurPrefab.transform.localPosition.y;
                        goCursor.transform.localPosition = pos;
                        _listCursor.Add(goCursor.GetComponent<Image>());
                    }
                        
                    Destroy(goCurPrefab);

                    // Marks the first page as selected once the cursors exist.
                    OnGetNumber(0);
                }
            }
            return rtProto; 
        }
        
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
            RectTransform rect = Instantiate(rtProto);
            rect.name = "c" + iShuttleIdx;
            CellEventBanner cell = rect.GetComponent<CellEventBanner>();
            // Fills each cell when it is created, using the shuttle index as the data position.
            // EnterShuttle fills it again for each position the wheel brings it to.
            cell.Enter(_listData[iShuttleIdx]);
            // Every cell reports clicks to the panel's OnClickBanner through the static _this.
            cell.AddListener(EventMissionBanner._this.OnClickBanner);
            return rect;
		}

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            // Refills the recycled cell with the banner at the page position it now shows.
            rtCell.GetComponent<CellEventBanner>().Enter(_listData[iPosition]);
            yield return null;
        }

        public override void OnGetNumber(int iNumber)
        {
            // Resets every cursor to the unselected sprite and then marks the one at iNumber,
            // which must be below the cursor count; with no cursors it returns at once.
            if (_listCursor.Count == 0)
                return;
            // 전체 초기화.
            for (int ii = _listCursor.Count, jj = 0; jj < ii; ++jj)
            {
                if(null != _listCursor[jj])
                    AppUI.SetImage(_listCursor[jj], _asprCursor[0]);
            }
            if(null != _listCursor[iNumber])
                AppUI.SetImage(_listCursor[iNumber], _asprCursor[1]);
        }

		public override void OnCompleteDataSetChanged()
		{

        }
    }
}
