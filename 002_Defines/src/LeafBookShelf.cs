/*
 * Plays a flip-book on one image. InitBookShelf loads page sprites into a dictionary keyed by page
 * number and resets the page counter. Play then runs a coroutine that steps through the pages once
 * and returns to page 0, so InitBookShelf must run before Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeafBookShelf : MonoBehaviour
{
    #region [멤버 변수들]
    private             Dictionary<int, Sprite>         _dicSprite  = null;             // 구름 스프라이트 딕셔너리
    private             Image                           _imgBase    = null;             // 메인 _img
    private             int                             _iCurrentPage   = 0;
    private             int                             _iLastPage      = 0;
    #endregion

    #region [외부 호출 함수들]
    public void InitBookShelf(Image imgBase, int iLastPage, string strFirstSpriteName, string strSceneName)
    {
        _dicSprite      = new Dictionary<int, Sprite>();
        _imgBase        = imgBase;

        SpriteAnimationMgr.SetSpriteBundle(ref _dicSprite, iLastPage, strFirstSpriteName, strSceneName);
        _iCurrentPage = 0;
        _iLastPage = iLastPage;
    }

    public void Play(float fLeafTime = 0.12f, float fWaitTime = 0.1f)
    {
        StartCoroutine(coPlay(fLeafTime, fWaitTime));
    }
    #endregion

    #region [내부 호출 함수들]
    private IEnumerator coPlay(float fLeafTime, float fWaitTime)
    {
        // Pages 0 to last minus one show for fLeafTime each; 4 pages at 0.12 take 0.48 seconds
        // before the wait. The counter is not reset, so a second Play without InitBookShelf goes
        // straight to the wait.
        while (_iCurrentPage < _iLastPage)
        {
            _imgBase.sprite = _dicSprite[_iCurrentPage];
            yield return new WaitForSeconds(fLeafTime);
            _iCurrentPage++;
        }
        yield return new WaitForSeconds(fWaitTime);
        _imgBase.sprite = _dicSprite[0];
        yield return null;
    }
    #endregion
}
