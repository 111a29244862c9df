/*
 * Detects a long single-finger press and opens the wheel menu when the press lasts long enough.
 * Update arms a timer through OnClickDown when a touch begins and disarms it when the touch ends.
 * OnClickDown refuses while certain scenes or the wheel menu are open, or while the scene manager
 * forbids long taps. The static flag is cleared before the menu opens, so each press opens it at
 * most once.
 */
using ga.util;
using UnityEngine;

public class SLongTap : MonoBehaviour
{
    static public bool _bPressed = false;
    float _fTime;

    // Update is called once per frame
    void Update()
    {
        // Touch phases are read only when exactly one finger is down; with more fingers the flag
        // and the timer are left as they are.
        if (Input.touchCount == 1)
        {
            switch (Input.GetTouch(0).phase)
            {
                case TouchPhase.Began:
                    OnClickDown();
                    break;
                case TouchPhase.Ended:
                    OnClickUp();
                    break;
            }
        }

        if(_bPressed)
        {
            // The timer adds the real frame time in every frame.
            _fTime += Time.deltaTime;
            // The press must last the coefficient plus 0.2 seconds; for example, a coefficient of
            // 0.5 fires at 0.7 seconds.
            if (Singleton<CoefficientDataMgr>.instance.Coef_LongTab + 0.2f <= _fTime)
            {
                _bPressed = false;
                WheelMenu.InstantiatePrefab(App.sceneManager.GetCurrentScene());
            }
        }
    }

    void OnClickDown()
    {
        if (null != SPartsDestruction._this)
        {
            return;
        }
        if (null != SBase._this)
        {
            return;
        }
        if (null != SBattle._this)
        {
            return;
        }
        if (null != SBattleResult._this)
        {
            return;
        }
        if (null != WheelMenu._this)
        {
            return;
        }
        if (null != STitle._this)
        {
            return;
        }

        if (false == App.sceneManager.IsAbleLongtap())
        {
            return;
        }

        _bPressed = true;
        _fTime = 0;
    }

    void OnClickUp()
    {
        _bPressed = false;
    }
}
