using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial-side button that either forwards a real control's click, just advances the page, or
/// reports a click to its parent page.
/// </summary>
public class TutorialButton : TutorialObject
{
	public bool _bJustNextPage;
    public string _strButtonPath;

	// Use this for initialization
	void Start ()
	{
        if (!string.IsNullOrEmpty(_strButtonPath))
        {
			// Button 클릭 이벤트를 튜토리얼이 대신 호출하기위해 Button Click Event 복사
			GetComponent<Button>().onClick = GameObject.Find(_strButtonPath).GetComponent<Button>().onClick;
        }
	}

	public void OnClick()
	{
        // With a copied click event, the real handler has already run on this tap, so only the
        // page advances.
        if (!string.IsNullOrEmpty(_strButtonPath))
		{
			// 버튼 클릭 이벤트가 실행되었으므로 다음 페이지로 넘어간다.
			TutorialManager.NextPage();
			return;
		}

		if (_bJustNextPage)
		{
			TutorialManager.NextPage();
			return;
		}

		// Falls through to the parent page, so this object must sit directly under a TutorialPage.
		transform.parent.GetComponent<TutorialPage>().Click();
	}
}
