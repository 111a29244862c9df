/*
 * Keeps a registry of BaseMonoBehaviour targets and sets their IsPause flag by pause kind. Targets
 * register through AddPauseTarget without duplicates, and Update walks the list each frame to drop
 * destroyed entries. SetPause first reaches each registered target whose PauseFlag shares bits
 * with the kind. It then does that kind's global work: recording the 3D or effect flag, or
 * forwarding to EffectManager or SoundManager.
 */
using ga.util;
using UnityEngine;
using System.Collections.Generic;


public class PauseManager : Singleton<PauseManager> {
  public enum E_PAUSE {
    NONE = 0,

    /// <summary>
    /// SetPause tests these values as bits, so 3 overlaps both 1 and 2: a target flagged OBJECT_3D
    /// or EFFECT is also reached by SOUND_COMMANDMAPPAUSE.
    /// </summary>
    OBJECT_3D = 1,
    EFFECT = 2,
    SOUND_COMMANDMAPPAUSE = 3,
    SOUND_ALL = 4
  };



  List<BaseMonoBehaviour> m_PauseTarget = new List<BaseMonoBehaviour>();


  protected bool _bIsOBJECT_3D_AllPause = false;
  protected bool _bIsEffect_AllPause = false;


  public bool IsOBJECT_3D_AllPause() { return _bIsOBJECT_3D_AllPause; }
  public bool IsIsEffect_AllPause() { return _bIsEffect_AllPause; }

  void Start() {
  }
	
  void Update() {
    if(null == m_PauseTarget)
      return;
    // Iterating backwards keeps the remaining indices valid while entries are removed.
    for(int i = m_PauseTarget.Count - 1; i >= 0; --i) {
      if(null == m_PauseTarget[i]) {
        RemovePauseTarget(m_PauseTarget[i]);
      }
    }
  }

  public void AddPauseTarget(BaseMonoBehaviour mono) {
    if(null == m_PauseTarget)
      return;
    if(m_PauseTarget.Contains(mono))
      return;

    m_PauseTarget.Add(mono);
  }
  public void RemovePauseTarget(BaseMonoBehaviour mono) {
    if(null == m_PauseTarget)
      return;
    if(false == m_PauseTarget.Contains(mono))
      return;

    m_PauseTarget.Remove(mono);
  }

  public void SetPause(E_PAUSE ePause, bool bPause) {
    if(null == m_PauseTarget)
      return;

    foreach(BaseMonoBehaviour m in m_PauseTarget) {
      if(null == m) {
        continue;
      }

      // A kind only reaches targets whose PauseFlag shares a bit with it.
      if((m.PauseFlag & ePause) == E_PAUSE.NONE)
        continue;

      m.IsPause = bPause;
    }

    // Only the exact OBJECT_3D and EFFECT kinds update the query flags; the two sound kinds only
    // forward to SoundManager.
    if(E_PAUSE.OBJECT_3D == ePause) {
      if(bPause) {
        _bIsOBJECT_3D_AllPause = true;
      }
      else {
        _bIsOBJECT_3D_AllPause = false;
      }
    }
    else if(E_PAUSE.EFFECT == ePause) {
      if(bPause) {
        if(null != EffectManager.instance)
          EffectManager.instance.PauseEffect();
        _bIsEffect_AllPause = true;
      }
      else {
        if(null != EffectManager.instance)
          EffectManager.instance.ResumeEffect();
        _bIsEffect_AllPause = false;
      }
    }
    else if(E_PAUSE.SOUND_COMMANDMAPPAUSE == ePause) {
      if(bPause) {
        if(null != SoundManager.instance)
          SoundManager.instance.Pause_CommandMapPauseSound();
      }
      else {
        if(null != SoundManager.instance)
          SoundManager.instance.Resume_CommandMapPauseSound();
      }
    }
    else if(E_PAUSE.SOUND_ALL == ePause) {
      if(bPause) {
        if(null != SoundManager.instance)
          SoundManager.instance.PauseAll();
      }
      else {
        if(null != SoundManager.instance)
          SoundManager.instance.ResumeAll();
      }
    }
  }
}
