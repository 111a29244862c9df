using UnityEngine;

/// <summary>
/// The ripple shown where the screen is touched, on the overlay. It plays at real-time speed
/// whatever the game speed is.
/// </summary>
public class TapEffect : MonoBehaviour
{
	// The ripple's animation state, played from its start on every touch.
	private const string STATE_TAP = "tap";

	public static TapEffect _this = null;

	public Animator _animator;

	private RectTransform _rt;

	public static void InstantiateTap()
	{
		if (null != _this)
			return;

		GameObject goOverlay = GameObject.Find("overlay");
		GameObject goTmp = (GameObject)Resources.Load("Prefab/Tool/TapEffect");
		GameObject go = Instantiate(goTmp);

		Vector3 vec3 = go.transform.localPosition;
		go.transform.SetParent(goOverlay.transform);
		go.transform.localPosition = vec3;
		go.name = "TapEffect";
	}

	void Awake()
	{
		_this = this;
		_rt = GetComponent<RectTransform>();
		SetSpeed();
	}

	void OnDestroy()
	{
		if (_this == this)
			_this = null;
	}

	/// <summary>
	/// Undoes Time.timeScale on the ripple's animation.
	/// </summary>
	public void SetSpeed()
	{
		if (null == _animator)
			return;

		_animator.speed = (0f < Time.timeScale) ? 1f / Time.timeScale : 1f;
	}

	void Update()
	{
		for (int i = 0; i < Input.touchCount; ++i)
		{
			Touch touch = Input.GetTouch(i);
			if (TouchPhase.Began == touch.phase)
			{
				Play(touch.position);
			}
		}
	}

	private void Play(Vector2 vec2ScreenPos)
	{
		transform.SetAsLastSibling();
		if (null != _rt)
			_rt.position = new Vector3(vec2ScreenPos.x, vec2ScreenPos.y, _rt.position.z);
		if (null != _animator)
			_animator.Play(STATE_TAP, 0, 0f);
	}
}
