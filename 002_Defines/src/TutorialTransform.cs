using UnityEngine;

/// <summary>
/// Tutorial object whose enable and disable hooks do nothing.
/// </summary>
public class TutorialTransform : TutorialObject
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	// 활성화
	public override void SetEnable()
	{

    }

	// 비활성화
	public override void SetDisable()
	{
	}
}
