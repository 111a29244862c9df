/*
 * Shows the current mission text in a framed panel that unrolls sideways. StartAttackMissionText
 * fills in and sizes the texts, then sets the frame's x scale to 0. Update grows the frame to full
 * width, holds it for the given life, then shrinks it and deactivates the object. The sign of
 * _fCurSpeed sets the phase: positive grows, zero holds, negative shrinks. All timing uses
 * unscaled time, so the panel still animates when the game's time scale is slowed or paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackMissionTextMgr : MonoBehaviour {

    public RectTransform _rtMissionTextFrame;
    public Image _imgMissionTextFrame;

    public RectTransform _rtMissionTitle;
    public Text _textMissionTitle;

    public RectTransform _rtMissionText;
    public Text _textMission;

    protected float _fCurScale;
    protected float _fCurSpeed;

    protected float _fLife;
    protected float _fCurAge;

    public void SetEnable_MissionText(bool bEnable)
    {
        _imgMissionTextFrame.enabled = bEnable;

        _textMissionTitle.enabled = bEnable;
        _textMission.enabled = bEnable;
    }

    public bool IsDisplay()
    {
        return gameObject.activeSelf == true;
    }

    public string GetMissionText()
    {
        return _textMission.text;
    }

    public void StartAttackMissionText(float fLife)
    {
        gameObject.SetActive(true);

        _fLife = fLife;
        _fCurAge = 0.0f;

        _fCurScale = 0.0f;
        // A speed of 2 takes the frame from scale 0 to 1 in about half a second of unscaled time.
        _fCurSpeed = 2.0f;

        _textMissionTitle.text = TextManager.Get(5030, TextManager.E_TYPE.TEXT).strText;
        _textMission.text = ga.util.Singleton<SequenceManager>.instance.GetCurrentMissionText();
        
        Vector2 vSize = Vector2.zero;

        vSize = _rtMissionTitle.sizeDelta;
        // The title and the text are both sized to the mission text's preferred width, read right
        // after that text is set. The frame adds 30 units of padding.
        vSize.x = _textMission.preferredWidth;
        _rtMissionTitle.sizeDelta = vSize;
        
        vSize = _rtMissionText.sizeDelta;
        vSize.x = _textMission.preferredWidth;
        _rtMissionText.sizeDelta = vSize;

        vSize = _rtMissionTextFrame.sizeDelta;
        vSize.x = _textMission.preferredWidth + 30.0f;
        _rtMissionTextFrame.sizeDelta = vSize;

		Vector3 vLocalScale = _rtMissionTextFrame.localScale;
        vLocalScale.x = 0.0f;
        _rtMissionTextFrame.localScale = vLocalScale;
    }

    public void EndAttackMissionText()
    {
        // The shrink always starts from full width, so a call during the grow phase makes the
        // frame jump to scale 1 first.
        _fCurScale = 1.0f;
        _fCurSpeed = -2.0f;
    }

    void Update()
    {
        // Disabling the frame image through SetEnable_MissionText pauses both the animation and
        // the hold timer.
        if (_imgMissionTextFrame.enabled == false)
        {
            return;
        }

        if (_fCurSpeed == 0.0f)
        {
            // A life of zero or less keeps the panel shown until EndAttackMissionText is called.
            if (_fLife <= 0.0f)
            {
                return;
            }

            _fCurAge += Time.unscaledDeltaTime;
            if (_fCurAge >= _fLife)
            {
                // When the life runs out, control falls through, so the shrink begins in the same
                // frame.
                EndAttackMissionText();
            }
            else
            {
                return;
            }
        }

        _fCurScale += Time.unscaledDeltaTime * _fCurSpeed;
        _fCurScale = Mathf.Min(1.0f, _fCurScale);
        _fCurScale = Mathf.Max(0.0f, _fCurScale);

        Vector3 vLocalScale = _rtMissionTextFrame.localScale;
        vLocalScale.x = _fCurScale;
        _rtMissionTextFrame.localScale = vLocalScale;

        if (_fCurSpeed > 0.0f)
        {
            if (_fCurScale == 1.0f)
            {
                _fCurSpeed = 0.0f;
            }
        }
        else if (_fCurSpeed < 0.0f)
        {
            if (_fCurScale == 0.0f)
            {
                _fCurSpeed = 0.0f;

                gameObject.SetActive(false);
            }
        }
    }
}
