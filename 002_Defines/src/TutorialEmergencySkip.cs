/*
 * Drives the tutorial's playback controls: page back and forward, pause and resume, speed cycling,
 * and a forced skip to a set page. The state lives in TutorialManager. This component writes the
 * pause flag and play speed there, then reads them back to refresh the play icon and the speed
 * label it builds under the fast button.
 */
using UnityEngine;
using UnityEngine.UI;

// 튜토리얼 속도 조절 관련
public class TutorialEmergencySkip : MonoBehaviour
{
    public GameObject skipTargetPage;
    public Button _btnSlow;
    public Button _btnPlay;
    public Button _btnFast;
    public Image _imgPlay;
    
    private bool _bPauseAndResume;
    private int _iSpeed = 0;
    private Text _textSpeed;
    
    private void OnEnable()
    {
        // The speed label is built only while the fast button has no children. The label becomes
        // that child, so later enables skip this block.
        if (null != _btnFast && 0 == _btnFast.transform.childCount)
        {
            ChangeImage();
            
            // Speed
            var go = new GameObject();
            go.name = "TextSpeed";
            go.transform.SetParent(_btnFast.transform);
            AppUI.SetLocalPosition(go.transform, 85, 1, float.NaN);

            _textSpeed = go.AddComponent<Text>();
			_textSpeed.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
            _textSpeed.fontSize = 24;
			_textSpeed.alignment = TextAnchor.MiddleLeft;
			_textSpeed.raycastTarget = false;
			go.AddComponent<Outline>();
            go.AddComponent<Outline>();

			var canvasGroup = go.AddComponent<CanvasGroup>();
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;

			TextSpeed();
        }

		// Button captions come from TextManager by id and are set again on every enable; any child
		// that is not found is skipped.
		var txt1 = transform.FindChild("btnPrev/Text");
		if (null != txt1)
			AppUI.SetText(txt1.GetComponent<Text>(), TextManager.Get(42106, TextManager.E_TYPE.TEXT).strText);

		var txt2 = transform.FindChild("btnNext/Text");
		if (null != txt2)
			AppUI.SetText(txt2.GetComponent<Text>(), TextManager.Get(42105, TextManager.E_TYPE.TEXT).strText);

		var txt3 = transform.FindChild("btnClose/Text");
		if (null != txt3)
			AppUI.SetText(txt3.GetComponent<Text>(), TextManager.Get(42107, TextManager.E_TYPE.TEXT).strText);
    }
    
    public void OnClickSlow()
    {
        TutorialManager.PrevPage();
    }
    
    public void OnClickNext()
    {
        TutorialManager.NextPage();
    }
    
    public void OnClickClose()
    {
        TutorialManager.NextPage();
    }

    public void OnClickPlay()
    {
        // The local flag is flipped and pushed to the manager, and ChangeImage then reads it back,
        // which keeps both values in step.
        _bPauseAndResume = !_bPauseAndResume;
        TutorialManager._this._bPauseAndResume = _bPauseAndResume;
        TutorialManager._this.OnPauseAndResume(_bPauseAndResume);

        ChangeImage();
    }
    
    public void OnClickFast()
    {
        // Speed cycles 1 → 1.3 → 2 → 4 → 1. For example, at 2.0 the first two tests fail and 2 >=
        // 2 sets 4.0; any value above 2 wraps to 1.0.
        if (1 >= TutorialManager._fPlaySpeed)
        {
            TutorialManager._fPlaySpeed = 1.3f;
        }
        else if (1.3f >= TutorialManager._fPlaySpeed)
        {
            TutorialManager._fPlaySpeed = 2.0f;
        }
        else if (2 >= TutorialManager._fPlaySpeed)
        {
            TutorialManager._fPlaySpeed = 4.0f;
        }
        else
        {
            TutorialManager._fPlaySpeed = 1.0f;
        }

        TextSpeed();
    }

    public void OnClickSkip()
    {
        if (null != skipTargetPage)
            TutorialManager.ForcedSkip(skipTargetPage);
    }

    private void TextSpeed()
    {
        AppUI.SetText(_textSpeed, "x" + TutorialManager._fPlaySpeed);
    }

    private void ChangeImage()
    {
        if (null == TutorialManager._this)
            return;
        
        // With no manager the icon is left as it is. Otherwise the play sprite shows while paused
        // and the pause sprite shows while running.
        _bPauseAndResume= TutorialManager._this._bPauseAndResume;
        
        if (_bPauseAndResume)
        {
            AppUI.SetImage(_imgPlay, TutorialManager._sprPlay);
        }
        else
        {
            AppUI.SetImage(_imgPlay, TutorialManager._sprPause);
        } 
    }
}
