/*
 * Drives one slot button on the left side of the training screen. Enter draws the slot from its
 * 1-based slot number and training data: either a training button for an opened slot or a buy
 * button priced from PossessionUpByteManager, plus the unit button when a unit is placed.
 * OnClickTraining marks this slot as the only selected one, stores its number in
 * TrainingLeft._iSlotSelected (which CellTraining reads to index _aSelected) and slides the right
 * list panel in. OnClickUnit redraws the slot and then acts as a training click.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

/// <summary>
/// 카드 배치 버튼
/// </summary>
public class CellTrainingLeft : MonoBehaviour
{
	public	Button		_btnTraining;
	public	Button		_btnBuySlot;
	public	Button		_btnUnit;
	public	Text		_textTraining;

    static private string _str17001;
    static private string _str17002;
    static private string _str17007;

    /// <summary>
    /// 1-based, so Enter's iIdx 3 means slot 3: array lookups use iIdx - 1, and the scene names
    /// used by OnClickTraining are "Cell1" to "CellN".
    /// </summary>
    int _iSlotIdx;              // 버튼에 매칭되어 있는 슬롯"인덱스"가 아니라 "슬롯"값
	STraining.STTrainingUnit	_stTraining;

    #region UNITY MONO
    void Awake()
    {
        // The static labels are filled once, on the first Awake, and shared by every slot; later
        // instances only copy them into their own buttons.
        if (string.IsNullOrEmpty(_str17007))
        {
            _str17001   = TextManager.Get(17001, TextManager.E_TYPE.TEXT).strText;
            // Only the text before the first comma of entry 17002 is used as the buy-button label.
            var split   = TextManager.Get(17002, TextManager.E_TYPE.TEXT).strText.Split(new char[] { ',' });
            _str17002   = split[0];
            _str17007   = TextManager.Get(17007, TextManager.E_TYPE.TEXT).strText;
        }
        AppUI.SetText(_btnTraining.transform.FindChild("Text").GetComponent<Text>(), _str17001);
        AppUI.SetText(_btnBuySlot.transform.FindChild("Text1").GetComponent<Text>(), _str17002);
    }
    #endregion

    #region public method
    public void Enter(int iIdx, STraining.STTrainingUnit stTraining)
	{
		_iSlotIdx		= iIdx;
		_stTraining	= stTraining;

        PossessionUpByteData.Param cParam = null;
        // Slot 1 has no purchase price, so no parameter is looked up for it.
        if (_iSlotIdx != 1)
        {
            // Slot numbers from 2 map to consecutive price keys starting at 110, e.g. slot 2 → 110
            // and slot 4 → 112.
            int nParamIndex = 110 + (_iSlotIdx - 2);
            if (PossessionUpByteManager.data.param.ContainsKey(nParamIndex))
            {
                cParam = PossessionUpByteManager.data.param[nParamIndex];

                AppUI.SetText(_btnBuySlot.transform.FindChild("Text2").GetComponent<Text>(), cParam.iPrice.ToString());
            }
            else
            {
                // A missing price entry shows an error popup and returns before any button is
                // shown or hidden, so the slot keeps whatever it showed before.
                string strErrorInfo = "PossessionUpData.xlsx " + nParamIndex + "is null";
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), strErrorInfo, PopupError.E_ACTION.NONE);
                return;
            }
        }

		AppUI.SetText(_textTraining		, _str17007 + iIdx);

        // All three buttons are hidden first, so exactly the ones chosen below end up visible.
        _btnUnit.gameObject.SetActive(false);
		_btnTraining.gameObject.SetActive(false);
		_btnBuySlot.gameObject.SetActive(false);

		// A true flag means the slot is already opened and gets the training button; otherwise the
		// buy button is shown.
		if(STraining._this._abTrainingSlot[iIdx - 1]){	   //already trainingslot 

			_btnTraining.gameObject.SetActive(true);
		}else{
			_btnBuySlot.gameObject.SetActive(true);

			Text[] texts = _btnBuySlot.transform.GetComponentsInChildren <Text>();
			// Price is compared with the owned tamahagane, e.g. price 300 with 250 owned disables
			// the button and dims all its texts to alpha 0.5.
			if (cParam.iPrice <= SharedData.stProperty.iTamahagane)
			{
				_btnBuySlot.interactable = true;
				for (int i = 0; i < texts.Length; i++)
				{
                    AppUI.SetColor(texts[i], a: 1.0f);
				}
			}
			else
			{
                _btnBuySlot.interactable = false;
				for (int i = 0; i < texts.Length; i++)
				{
                    AppUI.SetColor(texts[i], a: 0.5f);
                }
            }
		}

		// When a unit sits in this slot, its button is shown on top and CellTrainingUnit draws the
		// unit data.
		if(stTraining.bTraining){
			_btnUnit.gameObject.SetActive(true);
			_btnUnit.GetComponent <CellTrainingUnit>().Enter(stTraining);
		}
	}

    //슬롯에 있는 씰 버튼을 눌러 다른 씰을 선택함
    public void OnClickUnit(Button btn)
    {
        Debug.Log("OnClickUnit " + btn.name);

        // Enter runs again so the slot shows current data before it is selected.
        Enter(_iSlotIdx, _stTraining);
        OnClickTraining(_btnTraining);
    }

    /// <summary>
    /// 슬롯버튼을 누른경우 || 연결되어 있는 씰 버튼을 눌러 슬롯을 선택한 경우
    /// </summary>
    /// <param name="btn">해당 슬롯</param>
    public void OnClickTraining(Button btn)
    {
        Debug.Log("OnClickTraining " + btn.name);

        // During the tutorial only the clicked button is disabled; the other slots are left as
        // they are.
        if(null != TutorialManager._this){
            btn.interactable = false;        
        }else {
            // Walks every slot under "Left", disabling this slot's unit and training buttons and
            // enabling every other slot's, so only one slot looks selected.
            var cParent = GameObject.Find("Left").transform;
            for(int i = 0; i < STraining.TRAINING_SLOT_SIZE; ++i){

                Button btn1    = cParent.FindChild(string.Format("Cell{0}/btnUnit", i + 1)).GetComponent <Button>();
                if(btn1 == _btnUnit){
                    btn1.interactable   = false;
                }else{
                    btn1.interactable   = true;
                }
            }

            for(int i = 0; i < STraining.TRAINING_SLOT_SIZE; ++i){

                Button btn1    = cParent.FindChild(string.Format("Cell{0}/btnTraining", i + 1)).GetComponent <Button>();
                if(btn1 == _btnTraining){
                    btn1.interactable   = false;
                }else{
                    btn1.interactable   = true;
                }
            }
        }

        // CellTraining.RedrawList and RedrawSelected read this value minus one as the index into
        // _aSelected.
        TrainingLeft._this._iSlotSelected		= _iSlotIdx;

		// The right panel is refreshed and slid in only when it is not already in, and the result
		// panel is slid out at the same time.
		if(!STraining._this._right._bTweenIn){
			STraining._this._right.NotifyList();
			STraining._this._right.TweenIn();
			STraining._this._rightResult.TweenOut();
		}

	}

	public void OnClickBuySlot(RectTransform rt)
	{
		Debug.Log("OnClickBuySlot " + rt.name + "   " + _iSlotIdx + "   " + TrainingLeft._this._iSlotSelected);

		// The purchase popup gets this slot's number.
		PopupTraining.ShowPopup(STraining._this.gameObject, false, _iSlotIdx);

	}
	#endregion
}
