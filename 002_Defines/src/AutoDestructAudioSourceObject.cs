using UnityEngine;

/// <summary>
/// Placed under the object a 3D sound belongs to: it keeps the sound's source at its position
/// while the sound plays, and removes itself once the slot lets the sound go.
/// </summary>
public class AutoDestructAudioSourceObject : MonoBehaviour
{
	private SoundInfo _soundInfo = null;

	public void SetPlayPosition(SoundInfo soundInfo)
	{
		_soundInfo = soundInfo;
		UpdatePosition();
	}

	void LateUpdate()
	{
		// The slot drops this object when its sound is released.
		if (null == _soundInfo || this != _soundInfo._stAutoDestAudioSource)
		{
			Destroy(gameObject);
			return;
		}
		UpdatePosition();
	}

	private void UpdatePosition()
	{
		if (null != _soundInfo._stSource)
			_soundInfo._stSource.transform.position = transform.position;
	}
}
