/*
 * Public sound hooks: one plays a SoundManager clip by number, the other two play a unit voice,
 * passing 28 as the second argument.
 */
using UnityEngine;

public class AiKataSound : MonoBehaviour
{
    public void SoundParameter(int iParameter)
    {
        ga.util.SingletonMono<SoundManager>.instance.Play(iParameter);
    }

    public void PlayVoice()
    {
        AikataProduction script = GetComponent<AikataProduction>();
        
        SoundOutputManager.PlayVoice(script._stUnit.iId, 28);
    }

    public void PlayVoiceParameter(int iParameter)
    {
        SoundOutputManager.PlayVoice(iParameter, 28);
    }
}
