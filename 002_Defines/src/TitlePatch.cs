using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 리소스 다운로드 처리 화면
/// </summary>
public class TitlePatch : NUIBaseScene
{
	/// <summary>
	/// Set in Awake so download progress can be reported through TitlePatch._this.
	/// </summary>
	public	static TitlePatch	_this				    = null;
	
	public  Slider              _slider1                = null;     // 첫 번째 슬라이더
	public  Slider              _slider2                = null;     // 두 번째 슬라이더
	public  Image               _imgSlider2Fill         = null;     // 두 번째 슬라이더 게이지
	public  Text                _textCount              = null;     // 카운트
	public  Text                _textUpdate             = null;     // 다운로드 표시 텍스트
	public  Text                _textFileName           = null;     // 다운로드 할 파일 이름

    protected override void Awake()
    {
		_this		= this;

        //----- base -----
        base.Awake();
    }

	#region implemented abstract members of NUIBaseScene
	public override void PreStart (object[] aoParam)
	{
		AppUI.SetText(_textUpdate		, TextManager.Get(1	, TextManager.E_TYPE.TEXT_IN_GAME));		// 리소스 갱신중
	}
	#endregion

    /// <summary>
    /// 리소스 다운로드 처리 진행상황 셋팅
    /// </summary>
    /// <param name="iCur">현재 개수</param>
    /// <param name="iTotal">전체 개수</param>
    /// <param name="fProgress">압축파일 다운로드 퍼센트</param>
    /// <param name="bDecompress">압축해제 유무</param>
    /// <step>2016.10.5</step>
	public void	Progress(int iCur, int iTotal, float fProgress, bool bDecompress = false, string strFileName = "")
	{
        // Share of files done, for example 3 of 12 gives 0.25.
        _slider1.value  = (float)iCur / iTotal;

        // A red second gauge means decompression; light yellow (blue 159/255) means downloading.
        if (bDecompress)
        {
            _imgSlider2Fill.color = Color.red;
        }
        else
        {
            _imgSlider2Fill.color = new Color(1f, 1f, 159f / 255f);
        }

        _slider2.value  = fProgress;

        AppUI.SetText(_textCount    , string.Format("{0}/{1}", iCur, iTotal));

        // At 100% with no file name given, the last shown name is kept rather than blanked.
        if (fProgress != 1.0f || string.IsNullOrEmpty(strFileName) == false)
        {
		    AppUI.SetText(_textFileName	, strFileName);
        }
	}
}
