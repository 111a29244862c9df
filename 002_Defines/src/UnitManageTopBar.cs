/*
 * Shows the player's resource counts, unit usage and a clock in a top bar. Start places the bar at
 * y 350 and fills the texts; SetProperty can be called again to refresh them, Update rewrites the
 * clock every frame, and TweenIn and TweenOut slide between y 299 and 350.
 */
using UnityEngine;

public class UnitManageTopBar : MonoBehaviour {

    public static UnitManageTopBar _this;
	public UnityEngine.UI.Text _textFame;
	public UnityEngine.UI.Text _textTamaHagane;
	public UnityEngine.UI.Text _textGachaTicket;
	public UnityEngine.UI.Text _textGachaSSRTicket;
    public UnityEngine.UI.Text _textFP;
    public UnityEngine.UI.Text _textUnit;
	public UnityEngine.UI.Text _textTime;

	void Start () 
	{
        _this = this;
		AppUI.SetAnchoredPos(gameObject.GetComponent<RectTransform>(), y: 350);
		SetProperty();
    }

	public void SetProperty()
	{
		// Only _textFame is checked; when it is unassigned, no texts are set.
		if(null == _textFame)
		{
			return;
		}

		// "n0" adds group separators and no decimals, for example 12345 becomes "12,345" under an
		// English culture.
		AppUI.SetText(_textFame, SharedData.stProperty.iFame.ToString("n0"));
		AppUI.SetText(_textTamaHagane, SharedData.stProperty.iTamahagane.ToString("n0"));
		AppUI.SetText(_textGachaTicket, SharedData.stProperty.iGachaTicket.ToString("n0"));
		AppUI.SetText(_textGachaSSRTicket, SharedData.stProperty.iSSRGachaTicket.ToString("n0"));
        AppUI.SetText(_textFP, SharedData.stProperty.iFp.ToString("n0"));
        // Shows owned units over slots, for example "48/100".
        AppUI.SetText(_textUnit, SharedData.tableMyUnit.GetCount() + "/" + SharedData.stPlayer.iUnitSlot);		
	}

	void Update()
	{
		System.DateTime dtNow = System.DateTime.Now;
		// The hour is not padded but the minute is, for example 9:05.
		AppUI.SetText(_textTime, string.Format("{0}:{1:d2}", dtNow.Hour, dtNow.Minute));
	}

	public void TweenIn()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",299, "time",0.5f));
	}

	public void TweenOut()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",350f, "time",0.5f));
	}
}
