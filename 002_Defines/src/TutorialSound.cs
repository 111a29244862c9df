using UnityEngine;
using ga.util;

/// <summary>
/// Plays one sound once after a delay, then switches itself off.
/// </summary>
public class TutorialSound : MonoBehaviour
{
    public float TIME_DELAY;
    public int iSoundId;

    private float fTime = 0;

    void Update()
    {
        fTime += Time.deltaTime;
        // Strict comparison: the sound plays on the first frame after the delay has fully passed.
        if (TIME_DELAY >= fTime)
            return;

        // 소리 출력
        SingletonMono<SoundManager>.instance.Play(iSoundId, null);

        // 다른 Event에서 실수로 다시 나오지 않도록 비활성화
        gameObject.SetActive(false);
    }
}
