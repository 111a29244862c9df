/*
 * Informational popup showing the player's paid and free Tamahagane counts. ShowPopup opens it
 * with an empty string as its only extra argument, which PreStart ignores apart from passing it to
 * the base class before calling Init. Init fills the title, labels and both counts from
 * SharedData, and OnClickClose backs out of the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupTamahagane : NUIPopupScene
{
	public static PopupTamahagane		_this = null;

	public Text	_textTitle;
	public Text _text11;
	public Text _text12;

	public Text _text21;
	public Text _text22;

	public Text _text3;

	public Text _textClose;

//=============================================
// Public Functions
//=============================================
	public static Popup ShowPopup( GameObject goParent, bool bIgnoreBackbutton = false )
	{
		return App.sceneManager.AddPopup( goParent, "PopupTamahagane", null
			, bIgnoreBackbutton, string.Empty ).GetComponent< Popup >();
	}

	/** @brief 팝업 초기화 */
	public override void PreStart(object[] aoParam)
	{
		base.PreStart( aoParam );
		_this = this;
		Init();
	}

	/** @brief 보유 수량 표시 초기화 */
	public virtual void Init()
	{
		// Unit text appended after both counts.
		string str = TextManager.Get( 7, TextManager.E_TYPE.TEXT ).strText;

		AppUI.SetText( _textTitle,   TextManager.Get( 8014, TextManager.E_TYPE.TEXT ));

		AppUI.SetText( _text11,   TextManager.Get( 8015, TextManager.E_TYPE.TEXT ));
		// The count and suffix are concatenated as strings, e.g. 120 followed by the text-7
		// string.
		AppUI.SetText( _text12,   SharedData.stProperty.iTamahaganePaid + str );

		AppUI.SetText( _text21,   TextManager.Get( 8016, TextManager.E_TYPE.TEXT ));
		AppUI.SetText( _text22,   SharedData.stProperty.iTamahaganeFree + str );

		AppUI.SetText( _text3,    TextManager.Get( 8017, TextManager.E_TYPE.TEXT ));

		TextManager.Data textData = TextManager.Get(
			2, TextManager.E_TYPE.TEXT_IN_GAME );
		// The close button reuses in-game text 2, the same entry PopupShop2 puts on its Yes
		// button.
		AppUI.SetText( _textClose, textData );
	}
	
	/** @brief 닫기 버튼 */
	public virtual void OnClickClose()
	{
		// 씬 제거
		App.sceneManager.BackScene();
	}
};
