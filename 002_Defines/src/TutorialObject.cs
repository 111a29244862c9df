using UnityEngine;

/// <summary>
/// Base of the objects a tutorial page drives. The page calls SetEnable when it opens, SetClick on
/// a tap, SetPause/SetResume around a pause and SetDisable when it closes; each kind overrides the
/// hooks it needs. Awake lets the subclass set up its sound state through __awake_Sound.
/// </summary>
public class TutorialObject : MonoBehaviour
{
	void Awake()
	{
		__awake_Sound();
	}

	protected virtual void __awake_Sound()
	{
	}

	public virtual void SetEnable()
	{
	}

	public virtual void SetDisable()
	{
	}

	public virtual void SetClick()
	{
	}

	public virtual void SetPause()
	{
	}

	public virtual void SetResume()
	{
	}
}
