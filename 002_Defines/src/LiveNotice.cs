/*
 * Queues live notices from the server and shows them one at a time, as a line of text scrolling
 * across a bar. SetData appends each notice. No more than about once a second, Update takes the
 * first unshown notice and offers a patch popup, starts the update notice or starts the scroll,
 * then removes that notice from the queue. Nothing runs until the tutorial sequence passes 15.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LiveNotice : MonoBehaviour
{
    public static LiveNotice _this;

    const float TIME_WAIT = 1.0f;
    public Image _bar;
    public Text _text;

    /// <summary>
    /// Scroll speed in UI units per second.
    /// </summary>
    private float DISTANCE_SEC = 120.0f;

    float _fTimeWait;
    float _fScrollLegth;
    bool _bScroll;

    List<Defines.STLiveNotice> _listNotice = new List<Defines.STLiveNotice>();

    public static void InstantiatePrefab(GameObject goParent)
    {
        GameObject go = (GameObject)Resources.Load("Prefab/LiveNotice");
        GameObject goInstance = (GameObject)GameObject.Instantiate(go);
        goInstance.name = "LiveNotice";
        goInstance.transform.SetParent(goParent.transform);
    }
    
    void Awake()
    {
        _this = this;

        SetVisible(false);
    }

    void Update()
    {
        if (SharedData.iTutorialSequence <= 15)
        {
            return;
        }

        if(_bScroll)
        {
            Vector2 vPos = _text.rectTransform.anchoredPosition;
            // Text starts at x 600 and moves left until it passes -(preferredWidth + 600). A
            // 400-wide text travels 1600 units, about 13.3 s, before the bar hides.
            vPos.x -= DISTANCE_SEC * Time.deltaTime;
            _text.rectTransform.anchoredPosition = vPos;
            if(_fScrollLegth > vPos.x)
            {
				_bScroll = false;
                SetVisible(false);
            }
        }

        _fTimeWait += Time.deltaTime;
        
        //변경 간격
        if(TIME_WAIT >= _fTimeWait)
            return;

        // The timer resets only after it exceeds 1 s, so the queue is checked at most about once a
        // second.
        _fTimeWait = 0;

        for (int i = 0; i < _listNotice.Count; ++i)
        {
            Defines.STLiveNotice notice = _listNotice[i];
            if(notice.bShow == false)
            {
                switch (notice.eNoticeType)
                {
                    // 버전 체크하는 쪽으로.
                    case LiveNoticeType.Notice_Patch:
                        // Patch and update notices wait while a battle or battle result scene
                        // exists. Because the loop stops at the first unshown notice, every notice
                        // behind them waits too.
                        if (null == SBattle._this && null == SBattleResult._this) 
                        {
                            // The text is split on '|': part 0 is the popup message and part 1 a
                            // revision number. The popup appears only when that revision is newer
                            // than the stored PatchRevision, which defaults to 0.
                            string[] strDatas = notice.strNotice.Split(new char[] { '|' });

                            //로컬 리비전 번호
                            int iNowRevision = IniManager.Instance.GetInt("PatchRevision", 0);
                            //공지 리비전 번호
                            int iDestRevision = int.Parse(strDatas[1]);

                            if(iNowRevision < iDestRevision)
                            {
                                GameObject goOverlay = GameObject.Find("Canvas/scene");
                                PopupNoticeUpdate.InstantiatePopup(goOverlay, strDatas[0], null, PopupNoticeUpdate.E_TYPE.NEW_PATCH);
                            }

                            _listNotice.RemoveAt( i );
                        }
                        break;
                    case LiveNoticeType.Notice_Update:
                        if (null == SBattle._this && null == SBattleResult._this)
                        {
                            SRoot._this.StartNotice();
                            notice.bShow = true;
                            _listNotice.RemoveAt(i);
                        }
                        break;
                    default:
                        // A scrolling message is not interrupted; the next one waits until the
                        // current one finishes.
                        if (_bScroll)
                            break;
                        AppUI.SetText(_text, notice.strNotice);
                        
                        _fScrollLegth = -(_text.preferredWidth + 600);
                        _bScroll = true;
                        AppUI.SetAnchoredPos( _text.rectTransform, 600, float.NaN );
                        SetVisible(true);

                        notice.bShow = true;

                        _listNotice.RemoveAt( i );
                        break;
                }


                break;
            }
        }
    }

    public void SetData(LiveNoticeRes res)
    {
        Defines.STLiveNotice notice = new Defines.STLiveNotice(res);

        _listNotice.Add(notice);
        Debug.LogRed("_listNotice.Count  " + _listNotice.Count);
    }
    public void SetVisible( bool bVisible )
    {
        _bar.enabled = bVisible;
        _text.enabled = bVisible;
    }
}
