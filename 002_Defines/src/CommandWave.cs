/*
 * Loops a wave pulse: _fTime rises 0.2 per second, scaling the image up as alpha falls (1.3 minus
 * scale); past 1.0 it hides, and past 1.5 the cycle restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommandWave : MonoBehaviour
{
    public Image _imgWave;
    private float _fTime;

    private void Update()
    {
        _fTime += Time.deltaTime * 0.2f;

        float fScale = 0.0f;
        if (1.0f < _fTime)
        {
            _imgWave.enabled = false;

            if (1.5f < _fTime)
                _fTime -= 1.5f;
        }
        else
        {
            _imgWave.enabled = true;
            fScale = _fTime;
        }

        _imgWave.transform.localScale = new Vector3(fScale, fScale, 1.0f);
        AppUI.SetColorA(_imgWave, 1.3f - fScale);
    }
}
