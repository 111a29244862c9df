/*
 * Shows queued toast messages one at a time on a UI panel. Message adds an entry keyed by its text
 * and makes the panel visible. Update takes the first queued entry whenever none is showing, and
 * Show styles and sizes it, scales the background in, and after the entry's time scales it back
 * out. Completion of the scale-out tween calls OnComplete, which removes the entry and hides the
 * panel once the queue is empty. HideAll and a background tap clear the queue and stop the tweens
 * at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour {
    const int MAX_WIDTH = 700;

    public Text _text;
    public Image _imgToast;

    private RectTransform _rtText;
    private RectTransform _rtBg;

    class STData {
        public string strText;
        public float fTime;
        public E_TOAST_TYPE eType;

        public STData(string strText, float fTime, E_TOAST_TYPE eType) {
            this.strText = strText;
            this.fTime = fTime;
            this.eType = eType;
        }
    }

    Table<string, STData> _tableData;
    Hashtable _hash1;
    STData _stDataCur;
    bool _bRayCast;

    /// <summary>
    /// Reapplies the prefab's local position after SetParent. SetParent keeps the world position by
    /// default, which would otherwise change the local position.
    /// </summary>
    public static Toast InstantiatePrefab(GameObject goParent) {
        GameObject goTmp = (GameObject)Resources.Load("Prefab/Tool/Toast");
        GameObject go = Instantiate(goTmp);

        Transform transform = go.transform;
        Vector3 vec3 = transform.transform.localPosition;
        transform.SetParent(goParent.transform);
        transform.localPosition = vec3;
        transform.name = "toast";

        return transform.GetComponent<Toast>();
    }

    void Awake() {
        _imgToast.transform.localScale = Vector3.zero;
        Visible(false);

        _tableData = new Table<string, STData>();

        _rtText = _text.rectTransform;
        _rtBg = _imgToast.rectTransform;
    }

    void Update() {
        // _stDataCur acts as the busy flag, so a new entry starts only after Hide clears it.
        if (0 < _tableData.GetCount() && _stDataCur == null) {
            _stDataCur = _tableData.GetList()[0];
            Show();
        }
    }

    /// <summary>
    /// A message whose text is already queued is ignored. fTime gains 0.2 s, so with an fTime of 2
    /// the toast stays full size until 2.2 s after Show and then shrinks over 0.2 s. The bRayCast
    /// of the most recent call applies to every toast shown afterwards.
    /// </summary>
    public void Message(string str, float fTime, E_TOAST_TYPE eType = E_TOAST_TYPE.DEFAULT, bool bRayCast = true) {
        _bRayCast = bRayCast;
        Visible(true, bRayCast);
        if (_tableData.Find(str) == null) {
            _tableData.Add(str, new STData(str, fTime + 0.2f, eType));
        } else {
            Debug.LogYellow("토스트 중복 생략 : " + str);
        }
    }

    private void SetText(string strText, E_TOAST_TYPE eType = E_TOAST_TYPE.DEFAULT) {
        _text.text = strText;

        switch (eType) {
            case E_TOAST_TYPE.DEFAULT:
                _text.fontSize = 26;
                _text.resizeTextForBestFit = false;

                // For example, a preferredWidth of 500 gives 580 for both the text and the
                // background, while 900 gives 980, which is clamped to 700 for the text and 780
                // for the background.
                int iWidth = (int)_text.preferredWidth + 80;
                int iHeight = (int)_text.preferredHeight + 50;

                Vector2 vec2 = _rtText.sizeDelta;
                vec2.x = Mathf.Min(iWidth, MAX_WIDTH);
                vec2.y = iHeight;
                _rtText.sizeDelta = vec2;

                Vector2 vec3 = _rtBg.sizeDelta;
                vec3.x = Mathf.Min(iWidth, 780);
                vec3.y = iHeight;
                _rtBg.sizeDelta = vec3;
                break;
            case E_TOAST_TYPE.DARK:
                _text.fontSize = 40;
                _text.resizeTextForBestFit = true;
                break;
        }
    }

    private void Show() {
        Visible(true, _bRayCast);

        switch (_stDataCur.eType) {
            case E_TOAST_TYPE.DARK:
                AppUI.SetImage(_imgToast, "img/pix", false);
                AppUI.SetColor(_imgToast, new Color(0, 0, 0, 0.7f));
                _imgToast.rectTransform.sizeDelta = new Vector2(1200, 120);
                break;
            default:

                break;
        }
        SetText(_stDataCur.strText, _stDataCur.eType);

        _imgToast.transform.localScale = Vector3.zero;
        // The scale-in hash is built once and reused. The scale-out hash carries this entry's
        // delay, so it is built on every Show.
        if (_hash1 == null)
            _hash1 = iTween.Hash("x", 1f, "y", 1f, "z", 1f, "islocal", true, "time", 0.2f);
        iTween.ScaleTo(_imgToast.gameObject, _hash1);
        iTween.ScaleTo(_imgToast.gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "islocal", true,
                                                        "delay", _stDataCur.fTime, "time", 0.2f, "oncomplete", "OnComplete"));
    }

    private void Hide() {
        _tableData.Remove(_stDataCur.strText, _stDataCur);
        _stDataCur = null;

        if (_tableData.GetCount() == 0) {
            Visible(false);
        }
    }

    public void HideAll() {
        _stDataCur = null;
        _tableData.Clear();

        _imgToast.transform.localScale = Vector3.zero;
        // Stopping the tweens keeps the pending scale-out from calling OnComplete after the queue
        // has been cleared.
        iTween.Stop(_imgToast.gameObject);

        Visible(false);
    }

    private void OnComplete() {
        Hide();
    }

    /// <summary>
    /// With bRayCast false, the root shrinks to 1x1 and stops catching raycasts, so touches reach
    /// whatever lies beneath it. With true, it becomes a 1200x700 raycast area that blocks touches
    /// behind it.
    /// </summary>
    private void Visible(bool bVisible, bool bRayCast = true) {
        gameObject.SetActive(bVisible);

        if (bRayCast == false) {
            AppUI.SetSizeDelta(transform.GetComponent<RectTransform>(), 1, 1);
        } else {
            AppUI.SetSizeDelta(transform.GetComponent<RectTransform>(), 1200, 700);
        }

        transform.GetComponent<Image>().raycastTarget = bRayCast;
    }

    public void OnClickBG() {
        HideAll();
    }
}
