/*
 * A panel of voice sample buttons in four groups. Start fills _dicVoice, which maps each button id
 * to a sound index. The coroutine labels the buttons btn100-105, btn200-206, btn300-311 and btn400
 * and then hides the panel. A tap looks up the sound index and plays it for SUnitDetail._this's
 * unit, using the battle gallery call for ids in the 300s. Close slides the panel down and hides
 * it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

public class UnitDetailVoiceList : MonoBehaviour
{
    public Text _txtHeader;      //대화
    public Text _txtDays;
    public Text _txtBase;
    public Text _txtBattle;
    public Text _txtSpecial;

    public Transform _trDays;
    public Transform _trBase;
    public Transform _trBattle;
    public Transform _trSpecial;

    /// <summary>
    /// Every button id created in CoPreStart2 has an entry here, and OnClickCell ignores any id
    /// without one.
    /// </summary>
    Dictionary<int, int> _dicVoice = null;

    void Start () 
    {
        // Example: id 307 maps to sound index 7 and falls in group 3, so it plays through
        // PlayBattleVoiceInGallery.
        _dicVoice = new Dictionary<int, int>();
        _dicVoice.Add(100, 0);
        _dicVoice.Add(101, 3);
        _dicVoice.Add(102, 6);
        _dicVoice.Add(103, 9);
        _dicVoice.Add(104, 12);
        _dicVoice.Add(105, 15);
        _dicVoice.Add(200, 18);
        _dicVoice.Add(201, 19);
        _dicVoice.Add(202, 20);
        _dicVoice.Add(203, 22);
        _dicVoice.Add(204, 23);
        _dicVoice.Add(205, 24);
        _dicVoice.Add(206, 26);
        _dicVoice.Add(300, 0);
        _dicVoice.Add(301, 3);
        _dicVoice.Add(302, 9);
        _dicVoice.Add(303, 10);
        _dicVoice.Add(304, 11);
        _dicVoice.Add(305, 12);
        _dicVoice.Add(306, 13);
        _dicVoice.Add(307, 7);
        _dicVoice.Add(308, 14);
        _dicVoice.Add(309, 15);
        _dicVoice.Add(310, 16);
        _dicVoice.Add(311, 17);
        _dicVoice.Add(400, 28);

        // The coroutine runs up to its only yield inside this call, so the labels are set and the
        // panel is already hidden when Start returns.
        StartCoroutine(CoPreStart2());
    }

	IEnumerator CoPreStart2 ()
    {
        AppUI.SetText(_txtHeader, TextManager.Get(25012).strText, -1);
        AppUI.SetText(_txtDays, TextManager.Get(25013).strText, -1);
        AppUI.SetText(_txtBase, TextManager.Get(25014).strText, -1);
        AppUI.SetText(_txtBattle, TextManager.Get(25015).strText, -1);
        AppUI.SetText(_txtSpecial, TextManager.Get(25016).strText, -1);

        {
            // Text ids follow on across the groups: days use 25017-25022, base 25023-25029, battle
            // 25030-25041 and special 25042. Each button needs a child named "Text".
            for (int i = 0; i < 6; i++)
            {
                int iId = 100 + i;

                Button btn = AddListener(_trDays, iId);

                Transform trText = btn.transform.FindChild("Text");

                AppUI.SetText(trText.GetComponent<Text>(), TextManager.Get(25017 + i).strText, -1);
            }
        }

        {
            for (int i = 0; i < 7; i++)
            {
                int iId = 200 + i;

                Button btn = AddListener(_trBase, iId);

                Transform trText = btn.transform.FindChild("Text");

                AppUI.SetText(trText.GetComponent<Text>(), TextManager.Get(25023 + i).strText, -1);
            }
        }

        {
            for (int i = 0; i < 12; i++)
            {
                int iId = 300 + i;

                Button btn = AddListener(_trBattle, iId);

                Transform trText = btn.transform.FindChild("Text");

                AppUI.SetText(trText.GetComponent<Text>(), TextManager.Get(25030 + i).strText, -1);
            }
        }

        {
            for (int i = 0; i < 1; i++)
            {
                int iId = 400 + i;

                Button btn = AddListener(_trSpecial, iId);

                Transform trText = btn.transform.FindChild("Text");

                AppUI.SetText(trText.GetComponent<Text>(), TextManager.Get(25042 + i).strText, -1);
            }
        }

        this.gameObject.SetActive(false);

        yield return null;
    }

    /// <summary>
    /// Expects a child named "btn" plus the id, such as btn203. iId is a parameter, so each lambda
    /// keeps its own id.
    /// </summary>
    public Button AddListener(Transform tr, int iId)
    {
        Button btn = tr.FindChild(string.Format("btn{0}", iId)).GetComponent<Button>();

        btn.onClick.AddListener(() => OnClickCell(iId));

        return btn;
    }

    public void OnClickClose()
    {
        Loading.ShowSpin(false);
        

        // Moves to y -600 over 0.5 s. The spinner stays up until the oncomplete message runs
        // OnCompleteOut.
        iTween.MoveTo(this.gameObject, 
            iTween.Hash(
            "y", -600, 
            "easeType" , iTween.EaseType.easeInQuart, 
            "time", 0.5f, 
            "oncompletetarget", this.gameObject, 
            "oncomplete", "OnCompleteOut"));
    }

    public void OnClickCell(int iId)
    {
        if (_dicVoice.ContainsKey(iId))
        {
            // Integer division gives the group: 307 / 100 is 3.
            int iKind = iId / 100;
            int iSoundIdx = 0;

            iSoundIdx = _dicVoice[iId];

            Debug.Log("iSoundId " + iSoundIdx);

            switch (iKind)
            {
                // 출격대기
                case 3: 
                    SoundOutputManager.PlayBattleVoiceInGallery(SUnitDetail._this._stUnit.iId, iSoundIdx);
                    break;

                // 나머지 보이스
                default:
                    SoundOutputManager.PlayVoice(SUnitDetail._this._stUnit.iId, iSoundIdx);
                    break;
            }            
        }
    }
    //성우갤러리 개방 설정 (개인 디바이스)
    public void ResGetGalleryUnitFlag(GetGalleryUnitFlagRes res)
    {
        // GameObject.Find searches only active objects by name, so btn400 must be active in the
        // scene when the reply arrives.
        GameObject balloon400 = GameObject.Find("btn400");
        
        balloon400.GetComponent<Button>().interactable = res.AikataUnitFlag;
    }

    private void OnCompleteOut()
    {
        Loading.HideSpin();
        this.gameObject.SetActive(false);
    }
}
