/*
 * A yes/no popup that grows its frame in from zero scale and returns the choice to the scene
 * manager. ShowPopup registers it through App.sceneManager. PreStart fills the button and body
 * texts and starts the scale tween. Appear, run on a timer, sets the final full-size state and
 * hides the spinner.
 */
using UnityEngine;
using Defines;

public class PopupAutoResult : NUIPopupScene
{
    public static new PopupAutoResult _this = null;
    public GameObject _goMoveFrame;

    public UnityEngine.UI.Button _btnYes;
    public UnityEngine.UI.Button _btnNo;
    public UnityEngine.UI.Text _txtText;

	public static Popup ShowPopup(GameObject goParent, string str, int iFontSize = -1, int iHeight = 400, bool bIgnoreBackbutton = false,
        Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO)
    {
        return App.sceneManager.AddPopup(goParent, "PopupAutoResult", null, bIgnoreBackbutton, ePopup, str, iFontSize, iHeight).GetComponent<Popup>();
    }

    #region 기본정보 전체 구조
    public override bool OnPreDestroy()
    {
        DestroyImmediate(this.gameObject);

        return true;
    }

    /// <summary>
    /// 팝업이 활성화되는 함수
    /// </summary>
    public override void PreStart(object[] aoParam)
    {
        _this = this;
        base.PreStart(aoParam);

        Loading.ShowSpin(false);
        
        AppUI.SetLocalScale(_goMoveFrame.transform, 0f, 0f, 0f);

        UnityEngine.UI.Text text3 = this._btnYes.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text text4 = this._btnNo.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();

		UnityEngine.UI.Text text = this._goMoveFrame.transform.FindChild("text").GetComponent<UnityEngine.UI.Text>();
		AppUI.SetText(text3, TextManager.Get(9));
		AppUI.SetText(text4, TextManager.Get(10));
		// The body text comes from the BASEMENT table, at the player's base id plus 904.
		AppUI.SetText(text, TextManager.Get(SharedData.stPlayer.iBaseId + 904, TextManager.E_TYPE.BASEMENT));
		
        // The scale tween starts after a TWEEN_TIME delay and lasts TWEEN_TIME. Appear, invoked
        // after TWEEN_TIME_08, forces scale 1 whether or not the tween has finished.
        iTween.ScaleTo(_goMoveFrame, 
            iTween.Hash(
            "x", 1,
            "y", 1,
            "z", 1,
            "time", TWEEN_TIME,
            "delay", TWEEN_TIME)
            );
		base.Invoke("Appear", TWEEN_TIME_08);
    }

	void Appear()
	{
		AppUI.SetLocalScale(_goMoveFrame.transform, 1f, 1f, 1f);
		Loading.HideSpin(false);
	}
    #endregion
    
    public virtual void OnClickYes()
    {
            // The bool passed to BackScene carries the answer: true for yes, false for no.
            App.sceneManager.BackScene(this.name, true);
    }

    public virtual void OnClickNo()
    {
            App.sceneManager.BackScene(this.name, false);
    }
}
