/*
 * Pulses a warning image with a sound: StartWarnning shows it from zero alpha and plays the sound
 * on the selected tank, Update bounces the alpha between 0 and 1, and StopWarnning hides it and
 * stops that sound slot. Repeated starts or stops do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleUIWarnning : MonoBehaviour
{
    protected float _fCurSpeed = 2.0f;
    protected bool _bIsWarnning = false; 
    protected int _iSoundSlot = 0;

    public Image _imgUIWarnning = null;

    public bool IsWarnning
    {
        get { return _bIsWarnning; }
    }

    public void StartWarnning()
    {
        if (_bIsWarnning == true)
            return;

        _bIsWarnning = true;
        _imgUIWarnning.gameObject.SetActive(true);
        _imgUIWarnning.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

        _iSoundSlot = SoundManager.instance.Play(76036, SBattle._this._SelectTank.gameObject);
    }

    public void StopWarnning()
    {
        if (_bIsWarnning == false)
            return;

        _bIsWarnning = false;
        _imgUIWarnning.gameObject.SetActive(false);

        SoundManager.instance.Stop(_iSoundSlot);
    }

    void Update()
    {
        if (_bIsWarnning == true )
        {
            Color color = _imgUIWarnning.color;

            float fAlphaValue = _fCurSpeed * Time.deltaTime;
            fAlphaValue += color.a;
            // Overshoot is clamped and the direction flips: alpha 0.98 at speed 2 over 0.02 s
            // reaches 1.02, is set back to 1, and speed becomes -2.
            if (_fCurSpeed > 0f)
            {
                if (fAlphaValue > 1f)
                {
                    fAlphaValue -= fAlphaValue - 1f;
                    _fCurSpeed *= -1f;
                }
            }
            else
            {
                if (fAlphaValue < 0f)
                {
                    fAlphaValue -= fAlphaValue;
                    _fCurSpeed *= -1f;
                }
            }
            color.a = fAlphaValue;

            _imgUIWarnning.color = color;
        }
    }
}
