/*
 * Runs a conversation as a sub scene. It waits for ConversationTextManager to finish loading,
 * picks the lines of one sequence and scene number, and feeds them one at a time to three side
 * cells. CalConversation sends each line to all cells; the matching cell types it, advances
 * _iListSeq, and calls CalConversation again after a tap or its wait time. In STOP mode the
 * battle's 3D objects, effects and command map sound stay paused until the scene is destroyed. In
 * NOTSTOP_TIME mode the touch overlay is turned off and lines advance on a timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SConversation : NUIBaseScene
{
  public static SConversation _this;

  List<ConversationTextManager.STData> _listConver;
  /// <summary>
  /// Index of the line to show next; CellConversation increments it when a line finishes typing.
  /// </summary>
  [HideInInspector]
  public int _iListSeq = 0;

  string _strLastConverSeq;

  Defines.E_CONVERSATION_BATTLE _eConversationState;	
	
  ConversationTextManager.STData _stConver;
  public CellConversation[] _aCell;

  /// <summary>
  /// CoStart2 reads strSeq, iScene, the state and iParam3 back from aoParam slots 0 to 3, in that
  /// order.
  /// </summary>
  public static void InstantiatePrefab(GameObject goParent, string strSeq, int iScene, Defines.E_CONVERSATION_BATTLE eConversationState, int iParam3)
  {
    goParent.SetActive(true);
    Debug.LogYellow("이걸로 회화 시작");
    App.sceneManager.AddSubScene(goParent, 
      "SBattle/SConversation", true, true, true, strSeq, iScene, eConversationState, iParam3);
  }

  public override bool OnPreDestroy()
  {
    Debug.Log("OnDestroy");
    _this = null;

    // Unpauses only in STOP mode, the one mode that paused in CoStart2.
    if (null != SBattle._this && Defines.E_CONVERSATION_BATTLE.STOP == _eConversationState)
    {
      ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
      ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
      ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.SOUND_COMMANDMAPPAUSE, false);
    }
    Destroy(gameObject);
    return true;
  }

  protected override void Awake()
  {
    _this = this;
  }

  public override void PreStart(object[] aoParam)
  {
    Loading.ShowSpin(false);
    // Cell i gets side i+1, so _aCell needs at least three entries, ordered TOP, BOTTOM, CENTER.
    for (int i = 0; i < 3; i++)
    {
      _aCell[i].Init((ConversationTextManager.E_SIDE)(i + 1));
    }
    StartCoroutine(CoStart2(aoParam));
  }

  IEnumerator CoStart2(object[] aoParam)
  {
    ConversationTextManager.Init();
    while (!ConversationTextManager._bComplete)
      yield return null;

    string strSeq = (string)aoParam[0];
    int iScene = (int)aoParam[1];
    _eConversationState = (Defines.E_CONVERSATION_BATTLE)aoParam[2];
    int iType2Sec = (int)aoParam[3];

    // This object or a parent must carry a Button, which serves as the tap overlay.
    var lockButton = GetComponentInParent<Button>();
    var image = lockButton.image;
    if (_eConversationState == Defines.E_CONVERSATION_BATTLE.NOTSTOP_TIME)
    {
      image.enabled = false;
      lockButton.enabled = false;
      
    }
    else
    {
      image.enabled = true;
      lockButton.enabled = true;

      // All three button state colors get the same 65% black, so the overlay does not change color
      // when pressed.
      Color color = new Color(0f, 0f, 0f, 0.65f);
      AppUI.SetColor(image, color);

      var colors = lockButton.colors;
      colors.normalColor = color;
      colors.highlightedColor = color;
      colors.pressedColor = color;
      lockButton.colors = colors;

      lockButton.onClick.RemoveAllListeners();
      lockButton.onClick.AddListener(() =>
      {
        OnClickTouch();
      });
    }

    if (null != SBattle._this)
    {
      // Pause flags are set either way, so a non-STOP conversation clears any earlier pause.
      bool bPause = false;
      if (Defines.E_CONVERSATION_BATTLE.STOP == _eConversationState)
      {
        bPause = true;
      }
        ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, bPause);
        ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, bPause);
        ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.SOUND_COMMANDMAPPAUSE, bPause);
    }

    List<ConversationTextManager.STData> listText = ConversationTextManager.GetTextList(strSeq);

    if (null == listText)
    {
      // Leaves the scene, then shows an error popup on the battle scene, with short waits between
      // the steps.
      yield return new WaitForSeconds(0.2f);
      App.sceneManager.BackScene();
      transform.parent.gameObject.SetActive(false);

      yield return new WaitForSeconds(0.2f);
      string strError = "conversation not found : "+strSeq ;

      PopupError.InstantiatePopup(SBattle._this.gameObject, strError, PopupError.E_ACTION.NONE);
      Debug.LogError(strError);
      yield break;
    }


    _listConver = new List<ConversationTextManager.STData>();
    for (int i = 0; i < listText.Count; ++i)
    {
      // Only lines for the requested scene number are kept, each stamped with the mode and with
      // iType2Sec as the wait in seconds; the stamps are written into the shared lists held by
      // ConversationTextManager.
      if (listText[i].iScene == iScene)
      {
        listText[i].eConversationState = _eConversationState;
        listText[i].fWaitSec = iType2Sec;
        _listConver.Add(listText[i]);
      }
    }
    CalConversation();
  }

  public void CalConversation()
  {
    if (null == _listConver)
      return;
    
    // Past the last line it plays the closing sound and leaves the scene, except in the material
    // fever mode, where the scene stays open.
    if (_iListSeq >= _listConver.Count)
    {
      ga.util.SingletonMono<SoundManager>.instance.Play(76066, null, false, -1, false, false, 0, 0f, null, false);
      Debug.Log("No More CalConversation1");

      if (null == SMaterialFever._this)
      {
        App.sceneManager.BackSceneImmediate(false);

        if (null != SBattle._this)
        {
          SBattle._this._goSConversationParent.SetActive(false);
        }
      }
      return;
    }

    _stConver = _listConver[_iListSeq];

    // Every line in _listConver comes from one strSeq list, so this hides all cells only on the
    // first line; later lines leave other sides' balloons showing.
    if (_strLastConverSeq != _stConver.strSeq)
    {
      for (int i = 0; i < 3; i++)
      {
        _aCell[i].SetVisible(false);
      }
    }

    // Every cell gets the line; SetData keeps it only in the cell of the matching side.
    for(int i=0; i<3; ++i)
    {
      _aCell[i].SetData(_stConver);
    }

    _strLastConverSeq = _stConver.strSeq;
  }

  public void SetPause(bool bPause)
  {
    gameObject.SetActive(!bPause);
  }

  public void OnClickTouch()
  {
    if (_iListSeq >= _listConver.Count)
    {
      ga.util.SingletonMono<SoundManager>.instance.Play(76066, null, false, -1, false, false, 0, 0f, null, false);
      Debug.Log("No More CalConversation2");
      App.sceneManager.BackSceneImmediate(false);
      if (null != SBattle._this)
      {
        SBattle._this._goSConversationParent.SetActive(false);
      }
    }
    else
    {
      // Passes the tap to the first cell that accepts it; only the cell holding the current line
      // returns true.
      for (int i = 0; i < 3; ++i)
      {
        if (_aCell[i].Click())
          break;
      }
    }
  }
}
