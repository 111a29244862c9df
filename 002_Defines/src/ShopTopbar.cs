/*
 * Top bar that shows the player's resources, unit and parts slots and a clock, with slide-in and
 * slide-out tweens. Start registers the static instance, puts the bar at y 350 unless _bNoTween is
 * set, and fills in the values; SetProperty rereads the shared data and is called again after
 * purchases. TweenIn moves the bar to y 299, the same spot AfterPos sets at once, and TweenOut
 * moves it back to 350.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopTopbar : MonoBehaviour
{
    public static ShopTopbar _this;
    public Text _textMaterial;
    public Text _textFame;
    public Text _textTamaHagane;
    public Text _textEventPoint;
    public Text _textFP;
    public Text _textUnit;
    public Text _textParts;
    public Text _textTime;

    public bool _bNoTween;
    
    // Use this for initialization
    void Start()
    {
        _this = this;
        if(false == _bNoTween)
        {
            AppUI.SetAnchoredPos(this.gameObject.GetComponent<RectTransform>(), float.NaN, 350);
        }

        SetProperty();
    }

    public void SetProperty()
    {
        // Bars without the material text assigned skip every value update.
        if (null == _textMaterial)
        {
            return;
        }

        AppUI.SetText(_textMaterial, SharedData.stProperty.iMaterial.ToString("n0"));
        AppUI.SetText(_textFame, SharedData.stProperty.iFame.ToString("n0"));
        AppUI.SetText(_textTamaHagane, SharedData.stProperty.iTamahagane.ToString("n0"));
        AppUI.SetText(_textEventPoint, SharedData.stProperty.iEventPoint.ToString("n0"));
        AppUI.SetText(_textFP, SharedData.stProperty.iFp.ToString("n0"));
        // Shown as owned count over slot count, e.g. 12/50.
        AppUI.SetText(_textUnit, SharedData.tableMyUnit.GetCount() + "/" + SharedData.stPlayer.iUnitSlot);
        AppUI.SetText(_textParts, SharedData.tableMyParts.GetCount() + "/" + SharedData.stPlayer.iPartsSlot);
    }

    void Update()
    {
        System.DateTime now = System.DateTime.Now;
        // The hour is not padded and the minute always has two digits, e.g. 9:05.
        AppUI.SetText(_textTime, string.Format("{0}:{1:d2}", now.Hour, now.Minute));
    }

    public void AfterPos()
    {
        AppUI.SetAnchoredPos(this.gameObject.GetComponent<RectTransform>(), float.NaN, 299);
    }

    public void TweenIn()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 299, "time", 0.5f));
    }

    public void TweenOut()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 350f, "time", 0.5f));
    }
}
