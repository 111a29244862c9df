using UnityEngine;

/// <summary>
/// One page of a tutorial, a direct child of the TutorialManager's content. TutorialManager
/// opens it (SetEnable on its TutorialObjects) and closes it (SetDisable); a tap on it reaches its
/// objects through Click, and its buttons move the tutorial on through ClickNextPage.
/// </summary>
public class TutorialPage : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
		foreach (TutorialObject obj in GetComponentsInChildren<TutorialObject>())
			obj.SetEnable();
	}

	public void Close()
	{
		foreach (TutorialObject obj in GetComponentsInChildren<TutorialObject>())
			obj.SetDisable();
		gameObject.SetActive(false);
	}

	public void Click()
	{
		foreach (TutorialObject obj in GetComponentsInChildren<TutorialObject>())
			obj.SetClick();
	}

	public void ClickNextPage()
	{
		TutorialManager.NextPage();
	}

	public void ClickToggleNextPage(bool bOn)
	{
		if (bOn)
			TutorialManager.NextPage();
	}
}
