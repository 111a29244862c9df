/*
 * Relays scene events to SMaterialFever and the sound manager: besides InstantiatePrefab and the
 * empty Start, each public method either sets one flag on SMaterialFever._this or plays one sound
 * cue. StartTimer, TimeOver and EndGame need SMaterialFever._this to exist.
 */
using UnityEngine;

public class MaterialFever_Scene : MonoBehaviour
{
  public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent)
  {
    GameObject go = GameObject.Instantiate<GameObject>(goPrefab);
    go.name = "MaterialScene";
    go.transform.SetParent(goParent.transform);
    return go;
  }

  void Start()
  {
    
  }

  public void StartTimer()
  {
    SMaterialFever._this._IsTimerStart = true;
  }

  public void TimeOver()
  {
    // Stops all sounds first so the time-over cue plays alone; MaterialEffect reads the flag set
    // here and stops adding score.
    ga.util.SingletonMono<SoundManager>.instance.StopAll();
    ga.util.SingletonMono<SoundManager>.instance.Play(76227, null, false, -1, false, false, 0, 0f, null, false);
    SMaterialFever._this._IsTimeOver = true;
  }

  public void EndGame()
  {
    SMaterialFever._this._IsEndGame = true;
  }

  public void CountDown()
  {
    ga.util.SingletonMono<SoundManager>.instance.Play(76230, null, false, -1, false, false, 0, 0f, null, false);
  }

  public void EnterPanel()
  {
    ga.util.SingletonMono<SoundManager>.instance.Play(76231, null, false, -1, false, false, 0, 0f, null, false);
  }

  public void DisappearPanel()
  {
    ga.util.SingletonMono<SoundManager>.instance.Play(76232, null, false, -1, false, false, 0, 0f, null, false);
  }

  public void EndGameSound()
  {
    ga.util.SingletonMono<SoundManager>.instance.Play(76229, null, false, -1, false, false, 0, 0f, null, false);
  }
}
