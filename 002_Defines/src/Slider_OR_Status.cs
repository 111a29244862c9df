using UnityEngine;
using UnityEngine.UI;

public class Slider_OR_Status : MonoBehaviour {

    private Slider _slider;
    private Text _text;

    // Use this for initialization
    private void Awake()
    {
        _slider = GetComponent<Slider>();
        // Awake needs a Slider on this object and a child named "Text" with a Text component.
        _text = transform.FindChild("Text").GetComponent<Text>();
    }

    /// <summary>
    /// 값변경
    /// </summary>
    public void Set(float fValue)
    {
        // Tweens from the slider's current value to the new one over half a second instead of
        // jumping.
        iTween.Slider(this.gameObject, iTween.Hash(
            "from", _slider.value,
            "to", fValue,
            "time", 0.5f));
    }
    /// <summary>
    /// 글씨변경
    /// </summary>
    public void SetText(string strText)
    {
        AppUI.SetText(_text, strText);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
