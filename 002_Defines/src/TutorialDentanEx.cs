using UnityEngine;
using UnityEngine.UI;
using ga.util;

/// <summary>
/// Configurable speech balloon: the type picks frame cycling, bobbing, a timed shake or nothing.
/// </summary>
public class TutorialDentanEx : TutorialObject
{
	private const float ANI_FRAME_TIME = 0.5f;

	// 대사
	public Text _textBalloon;
	public RectTransform _rtDentan = null;
	public bool _bKeepGroup;													// 다음 대사로 이동하지 않고 가지고 있는 대사 끝까지 먼저 출력하는지 체크
	private string[] _astrText = null;											// 출력해야 할 대사 목록
	private int _iTextSeq = 0;													// 현재 출력해아할 대사 인덱스
	private float _fTimeDentan = 0;												// 대사 출력 경과 시간
	private float _fTimeDentanPos = 0;
	private float _fDentanPosY = 0;
	
	// Image 설정
	public E_TUTO_DENTAN _eDentanType;

	// 텍스쳐 에니메이션용 -------------------------------
	public float _fAniFrameTime = ANI_FRAME_TIME;			// 시간
	public Sprite[] _sprDentan;
	private int _iDentanImgIdx = 0;							// 텍스처 번호
	private Image _imgDentan;
	// 텍스쳐 에니메이션용 -------------------------------


	// 상하 에니메이션용 -------------------------------
	public float _fUpDownTime = 3;							// UpDown 시간
	public float _fUpDownDist = 15;							// UpDown 거리
	// 상하 에니메이션용 -------------------------------

	
	// 흔듦 에니메이션용 -------------------------------
	public float _fShakeWidth = 3f;							// 진동 폭
	public float _fShakeFrameTime = 1f;						// 시간
	public float _fShakeAfterTime = 3;						// 에니메이션 후에 다시 놀리게 하는 시간
	private float _fShakeTime = 0;							// 시간
	public bool _bShakeRepeat = false;						// 계속 그럴 것인가?
	// 흔듦 에니메이션용 -------------------------------

	void Start ()
	{
		_imgDentan = _rtDentan.GetComponent<Image>();
		_fDentanPosY = _rtDentan.anchoredPosition.y;
		// Starting at the after-time means the first shake comes after (frame time - after time),
		// immediately with the defaults 1 and 3.
		_fShakeTime = _fShakeAfterTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(_eDentanType)
		{
			case E_TUTO_DENTAN.NO1_NONE:
			{
			}
			break;

			// 텍스쳐 에니메이션용 ----------------------------------
			case E_TUTO_DENTAN.NO2_CHANGE_IMAGE:
			{
				if (null != _sprDentan && 0 < _sprDentan.Length)
				{
					_fTimeDentan += Time.deltaTime;
					
					// Subtracting the frame time keeps leftover time, so frame spacing stays even.
					if (_fAniFrameTime < _fTimeDentan)
					{
						_fTimeDentan -= _fAniFrameTime;

						_iDentanImgIdx++;
						if (_iDentanImgIdx >= _sprDentan.Length)
						{
							_iDentanImgIdx = 0;
						}

						// A null slot restarts the cycle at frame 0, so gaps end the sequence
						// early.
						if (null == _sprDentan[_iDentanImgIdx])
						{
							_iDentanImgIdx = 0;
						}

						AppUI.SetImage(_imgDentan, _sprDentan[_iDentanImgIdx]);
					}
				}
			}
			break;

			// 상하 움직임
			case E_TUTO_DENTAN.NO3_MOVE:
			{
				Vector2 v2 = _rtDentan.anchoredPosition;
				// Despite its name, _fUpDownTime is an angular speed: 3 gives one cycle about
				// every 2.1 s.
				_fTimeDentanPos += Time.deltaTime * _fUpDownTime;
				v2.y = _fDentanPosY + _fUpDownDist * Mathf.Sin(_fTimeDentanPos);
				_rtDentan.anchoredPosition = v2;
			}
			break;

			case E_TUTO_DENTAN.NO4_SHAKE:
			{
				// -9999 marks a finished one-shot shake and stops all further shaking.
				if (_fShakeTime == -9999f)
				{
					return;
				}

				_fShakeTime += Time.deltaTime;
				
				if (_fShakeFrameTime < _fShakeTime)
				{
					// Setting the negative frame time leaves a pause of twice the frame time
					// before the next shake; with 1 s, shakes start every 2 s.
					_fShakeTime = -_fShakeFrameTime;
					
					if (false == _bShakeRepeat)
						_fShakeTime = -9999f;

					// Skips starting a shake while any iTween runs on the balloon, so tweens never
					// stack.
					if (false == iTween.IsPlaying(_rtDentan.gameObject))
					{
						iTween.ShakePosition(_rtDentan.gameObject, iTween.Hash("x"			,   _fShakeWidth,
																				"time"		,	_fShakeFrameTime,
																				"islocal"	,	false));
					}
				}
			}
			break;
		}
	}

	// 단순히 대사를 문자열로 바꾸고 싶은 경우
	public void SetTextDentan(string strText)
	{
		AppUI.SetText(_textBalloon, strText);
	}

	// 그 다음 대사를 출력
	public void SetNextText()
	{
		AppUI.SetText(_textBalloon, _astrText[_iTextSeq]);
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
            _iTextSeq = _astrText.Length - 1;
            SetNextText();
		}
	}

	// 페이지 끝난 경우(다른 페이지로 넘어가는 경우)
	public override void SetDisable()
	{
    }
}
