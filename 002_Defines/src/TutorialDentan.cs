using UnityEngine;
using UnityEngine.UI;
using ga.util;

/// <summary>
/// Guide speech balloon that bobs and swaps between two frames while showing its current text group
/// one line per tap.
/// </summary>
public class TutorialDentan : TutorialObject
{
	// 대사
	public RectTransform _rtDentan;
	public Text _text;
    private E_TUTO_DENTAN _eDentanType;
	// 다음 대사로 이동하지 않고 가지고 있는 대사 끝까지 먼저 출력하는지 체크
	public bool _bKeepGroup;
	// 출력해야 할 대사 목록
	private string[] _astrText;
	// 현재 출력해아할 대사 인덱스
	private int _iTextSeq = 0;
	// 대사 출력 경과 시간
	private float _fTimeDentan = 0;
	private float _fTimeDentanPos = 0;
	
	private int iDentanImgIdx = 0;
	private float _fPosY = 0f;
	/// <summary>
	/// Static, so the two frames load once and are shared by every instance.
	/// </summary>
	private static Sprite[] _sprDentan = null;
	private Image _imgDentan;

	void Start ()
	{
		_imgDentan = _rtDentan.GetComponent<Image>();
		_fPosY = _rtDentan.anchoredPosition.y;
		
		if (null == _sprDentan)
		{
			_sprDentan = new Sprite[2];
			_sprDentan[0] = AppUI.LoadSprite("img/tutorial/dentan1");
			_sprDentan[1] = AppUI.LoadSprite("img/tutorial/dentan2");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		_fTimeDentan += Time.deltaTime;
		
		// Swaps frames every 0.5 s; subtracting keeps leftover time so the rhythm does not drift.
		if (0.5f < _fTimeDentan)
		{
			_fTimeDentan -= 0.5f;

			iDentanImgIdx = (0 == iDentanImgIdx) ? 1 : 0;
			AppUI.SetImage(_imgDentan, _sprDentan[iDentanImgIdx]);
		}

		Vector2 v2 = _rtDentan.anchoredPosition;
		_fTimeDentanPos += Time.deltaTime * 3f;
		// Bobs 15 units around the starting y, one cycle about every 2.1 s (2π / 3).
		v2.y = _fPosY + 15f * Mathf.Sin(_fTimeDentanPos);
		_rtDentan.anchoredPosition = v2;
	}

	// 단순히 대사를 문자열로 바꾸고 싶은 경우
	public void SetTextDentan(string strText)
	{
		AppUI.SetText(_text, strText);
	}

	// 그 다음 대사를 출력
	public void SetNextText()
	{
		// Throws if the index runs past the group, so SetClick checks the length before calling
		// this.
		AppUI.SetText(_text, _astrText[_iTextSeq]);
		_iTextSeq++;
	}
	
	// 클릭된 경우
	public override void SetClick()
	{
		// 더이상 출력할 대사가 없는 경우
		if (_iTextSeq >= _astrText.Length)
		{
			TutorialManager._this.GoNextPage();
		}
		else
		{
			SetNextText();
		}
	}

	// 페이지 시작하는 경우
	public override void SetEnable()
	{
		// A new page normally takes the next group from the shared counter; keep-group pages
		// reshow the current group's last line instead.
		if (false == _bKeepGroup)
		{
			TutorialManager._this._iDentanSeq++;
			_astrText = TutorialTextManager.GetGroup(TutorialManager._this._iDentanSeq);
			_iTextSeq = 0;
			SetNextText();
		}
		else
		{
			_astrText = TutorialTextManager.GetGroup(TutorialManager._this._iDentanSeq);
            // An empty group gives index -1 here.
            _iTextSeq = _astrText.Length - 1;
            SetNextText();
		}
	}

	// 페이지 끝난 경우(다른 페이지로 넘어가는 경우)
	public override void SetDisable()
	{
    }
}
