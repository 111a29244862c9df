/*
 * Displays one speech line in a balloon for one screen side and types it out one character at a
 * time. SConversation passes every line to all cells through SetData, and only the cell whose
 * _eSide matches keeps it. An optional slide-in from x ±1000 runs first. Update then reveals one
 * more character every fTextSpeed seconds, shows the next marker when the line is done and
 * advances SConversation._iListSeq. Click skips the slide or the typing, and once the text is
 * complete it plays the slide-out and asks SConversation for the next line. In NOTSTOP_TIME mode a
 * wait timer advances the line instead of a tap.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellConversation : MonoBehaviour
{
  private const float TIME_TWEEN = 0.4f;

  public ConversationTextManager.E_SIDE _eSide;

  public Image _imgIcon;
  public Image _imgBalloon;
  public Image _imgNext;
  public Text _textConv;
  /// <summary>
  /// _bWaitTime is true while a finished line waits for a tap or, in NOTSTOP_TIME mode, for
  /// fWaitSec to pass; _bSlideIn is true while the slide-in tween runs.
  /// </summary>
  bool _bWaitTime = false;
  bool _bSlideIn = false;

  STSpeech _stSpeech;
  /// <summary>
  /// Typing state: bOneStep turns typing on, iOneStep counts characters already shown, and fTime
  /// adds up the seconds since the last character.
  /// </summary>
  private class STSpeech 
  {
    public bool bOneStep;
    public int iOneStep;
    public float fTime;

    public void Reset()
    {
      bOneStep = false;
      iOneStep = 0;
      fTime = 0f;
    }
  }

  ConversationTextManager.STData _stConver = null;

  /// <summary>
  /// Seconds spent waiting after the line finished; only the NOTSTOP_TIME branch of Update adds to
  /// it.
  /// </summary>
  float _fTimer;

  void Awake()
  {
    _stSpeech = new STSpeech();
    _imgNext.enabled = false;
  }

  public void Init(ConversationTextManager.E_SIDE eSide)
  {
    _eSide = eSide;
    SetVisible(false);
  }

  public void SetVisible(bool bVisible)
  {
    _imgIcon.enabled = bVisible;
    _imgBalloon.enabled = bVisible;
    _textConv.enabled = bVisible;
  }

  public void SetData(ConversationTextManager.STData stConver)
  {
    // A line for another side clears this cell's data, which stops its Update and Click, but
    // leaves its earlier balloon visible; SConversation hides cells only when the sequence string
    // changes.
    if (stConver.eSide != _eSide)
    {
      _stConver = null;
      return;
    }

    _stConver = stConver;
    // Starting fTime at fTextSpeed makes the first character appear on the first Update once
    // typing is on, without waiting a full interval.
    _stSpeech.fTime = _stConver.fTextSpeed;

    SetVisible(true);
    // Must follow the assignment above because ShowNextImage reads _stConver; it also clears any
    // wait state left from the previous line.
    ShowNextImage(false);
    AppUI.SetText(_textConv, string.Empty, -1);

    AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.CONVERSATION, stConver.iUnitId, true, 0);
    ga.util.SingletonMono<SoundManager>.instance.Play(76065, null, false, -1, false, false, 0, 0f, null, false);

    AppUI.SetImageByLocal(_imgBalloon.gameObject, string.Format("img/ball{0}.png", (int)stConver.eBalloon), true, null);

    // Without an entry effect typing starts at once; with LEFT or RIGHT it starts in AfterTween,
    // or when Click cuts the slide short.
    if (ConversationTextManager.E_EFFECT.NONE == stConver.eEffectIn)
    {
      _stSpeech.bOneStep = true;
    }

    _bSlideIn = false;
    switch (stConver.eEffectIn)
    {
      case ConversationTextManager.E_EFFECT.LEFT:
        _bSlideIn = true;
        AppUI.SetLocalPosition(gameObject.transform, -1000f, float.NaN, float.NaN);
        iTween.MoveTo(gameObject, 
          iTween.Hash(
            "x", 0,
            "time", TIME_TWEEN,
            "oncompletetarget", gameObject,
            "oncomplete", "AfterTween"));
        break;
      case ConversationTextManager.E_EFFECT.RIGHT:
        _bSlideIn = true;
        AppUI.SetLocalPosition(gameObject.transform, 1000f, float.NaN, float.NaN);
        iTween.MoveTo(gameObject, 
          iTween.Hash(
            "x", 0,
            "time", TIME_TWEEN,
            "oncompletetarget", gameObject,
            "oncomplete", "AfterTween"));
        break;
      default: //none
        AppUI.SetLocalPosition(gameObject.transform, 0f, float.NaN, float.NaN);
        break;
    }

    if (0 < stConver.iSound)
    {
      ga.util.SingletonMono<SoundManager>.instance.Play(stConver.iSound, null, false, -1, false, false, 0, 0f, null, false);
    }

    // Camera shake only runs inside a battle, where SBattle._this exists.
    if (0f < stConver.fShakeTime &&
      null != SBattle._this)
    {
      SBattle._this._camera3D.StartShakeSpecifiedTime(1f, stConver.fShakeTime);
    }
  }

  /// <summary>
  /// iTween completion callback for the slide-in, reached by name through the oncomplete entry.
  /// </summary>
  void AfterTween()
  {
    _bSlideIn = false;
    _stSpeech.bOneStep = true;
  }

  void Update()
  {
    if (null == _stConver)
      return;

    if (_stConver.eSide != _eSide)
      return;

    // Keeps a running battle camera shake moving every frame while this line is shown.
    if (null != SBattle._this)
    {
      Camera3D camera = SBattle._this._camera3D;
      if (camera._bShaking)
      {
        camera.UpdateTransform(-1f, false);
        camera.UpdateShake();
      }
    }

    // A finished line here advances itself after fWaitSec seconds: the state on the shared data
    // flips to STOP so this branch runs only once, then the next line is requested.
    if (_stConver.eConversationState == Defines.E_CONVERSATION_BATTLE.NOTSTOP_TIME)
    {
      if (_bWaitTime)
      {
        _fTimer += Time.deltaTime;
        if (_fTimer > _stConver.fWaitSec)
        {
          _bWaitTime = false;
          _fTimer = 0;
          _stConver.eConversationState = Defines.E_CONVERSATION_BATTLE.STOP;
          SConversation._this.CalConversation();
          return;
        }
      }
    }
    else if (_bWaitTime)
    {
      // Spins the next marker at 200 degrees per second while it waits for a tap.
      Vector3 vAngle = _imgNext.transform.eulerAngles;
      vAngle.z += Time.deltaTime * 200f;
      _imgNext.transform.eulerAngles = vAngle;
    }

    if (_stSpeech.bOneStep)
    {
      _stSpeech.fTime += Time.deltaTime;
      // Example for "Hi" with fTextSpeed 0.05: the first tick shows "H" and sets iOneStep to 1;
      // about 0.05 s later "Hi" is shown, iOneStep reaches 2, the length, and the line completes.
      if (_stConver.fTextSpeed <= _stSpeech.fTime)
      {
        _stSpeech.fTime = 0f;
      }
      else
      {
        return;
      }

      string str = _stConver.strSpeech.Substring(0, 1 + _stSpeech.iOneStep);
      _stSpeech.iOneStep++;

      // Monolog balloons get white text; every other balloon gets black.
      if (ConversationTextManager.E_BALLOON.MONOLOG == _stConver.eBalloon)
      {
        AppUI.SetTextColor(_textConv, Color.white);
      }
      else
      {
        AppUI.SetTextColor(_textConv, Color.black);
      }

      AppUI.SetText(_textConv, str, -1);

      if (_stConver.strSpeech.Length <= _stSpeech.iOneStep)
      {
        ShowNextImage(true);

        // Advancing the list index here means the next CalConversation call picks the following
        // line; Reset turns typing off, so the next Click takes the slide-out path.
        SConversation._this._iListSeq++;
        _stSpeech.Reset();
      }
      else
      {
        ShowNextImage(false);
      }
    }
  }

  void ShowNextImage(bool bShow)
  {
    _fTimer = 0f;
    _bWaitTime = bShow;

    if (_stConver.eConversationState != Defines.E_CONVERSATION_BATTLE.NOTSTOP_TIME)
    {
      _imgNext.enabled = bShow;
    }
    else
    {
      _imgNext.enabled = false;
    }
  }

  /// <summary>
  /// Returns false when this cell holds no line, so SConversation can offer the tap to the next
  /// cell; any tap it handles returns true.
  /// </summary>
  public bool Click()
  {
    if (null == _stConver)
      return false;

    if (_stConver.eSide != _eSide)
      return false;

    if (_bSlideIn)
    {
      _bSlideIn = false;
      iTween.Stop(gameObject);
      AppUI.SetLocalPosition(gameObject.transform, 0f, float.NaN, float.NaN);
      _stSpeech.bOneStep = true;
    }

    if (_stSpeech.bOneStep)
    {
      // Setting iOneStep to the last index and fTime to fTextSpeed makes the next Update print the
      // whole string and run the completion step.
      _stSpeech.iOneStep = _stConver.strSpeech.Length - 1;
      _stSpeech.fTime = _stConver.fTextSpeed;
      _fTimer = 0f;
      _bWaitTime = true;
      if (null != _imgNext)
      {
        _imgNext.enabled = true;
      }

      return true;
    }

    // The text is complete here. NONE requests the next line at once; LEFT and RIGHT slide out
    // first and request it from OnComplete.
    switch (_stConver.eEffectOut)
    {
      default:
        if (null != SConversation._this)
        {
          SConversation._this.CalConversation();
        }
        break;
      case ConversationTextManager.E_EFFECT.LEFT:
        iTween.MoveTo(gameObject, 
          iTween.Hash(
            "x", -1000,
            "time", TIME_TWEEN,
            "oncompletetarget", gameObject,
            "oncomplete", "OnComplete"));
        break;

      case ConversationTextManager.E_EFFECT.RIGHT:
        iTween.MoveTo(gameObject, 
          iTween.Hash(
            "x", 1000,
            "time", TIME_TWEEN,
            "oncompletetarget", gameObject,
            "oncomplete", "OnComplete"));
        break;
    }

    return true;
  }

  void OnComplete()
  {
    SConversation._this.CalConversation();
  }
}
