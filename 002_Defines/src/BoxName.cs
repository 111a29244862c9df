/*
 * Fills the player name plate with name, title, level and experience gauge, and opens the
 * player-info subscene under whichever mission scene is currently open.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxName : MonoBehaviour
{
	public static BoxName _this;

	public GameObject _goParent;
	public Text _textName;
	public Text _textTitle;
	public Text _textLV;
	public Image _imgExpGauge;

	void Awake()
	{
		_this = this;
	}

	public void SetUI( Defines.STPlayer stPlayer )
	{
		// The name shows as "? ? ?" until tutorial limit bit 0 is set.
		if( false == SharedData.stPlayer.abitTutorialLimitFunction.Get( 0 ) )
		{
			AppUI.SetText( _textName, "? ? ?" );
		}
		else
		{
			AppUI.SetText( _textName, stPlayer.strName );
		}
		AppUI.SetText( _textTitle, TextManager.Get( stPlayer.iTitleId, TextManager.E_TYPE.TITLE ) );

		// 경험치 게이지.
		_imgExpGauge.fillAmount = ( stPlayer.iExp - stPlayer.iCurrentLevelMinExp ) / float.Parse( ( stPlayer.iNextLevelUpExp - stPlayer.iCurrentLevelMinExp ).ToString() );
		AppUI.SetText( _textLV, stPlayer.iLevel.ToString() );
	}

	public void OnClickPlayerInfo()
	{
		Loading.ShowSpin( false );

		// The info scene is attached to the third mission scene when it exists, otherwise to the
		// second, otherwise to the assigned parent.
		if( null != SMission2._this && null == SMission3._this )
		{
			App.sceneManager.AddSubScene( SMission2._this.gameObject, "SBase/SPlayerinfo", true, false );
		}
		else if( null != SMission2._this && null != SMission3._this )
		{
			App.sceneManager.AddSubScene( SMission3._this.gameObject, "SBase/SPlayerinfo", true, false );
		}
		else
		{
			App.sceneManager.AddSubScene( _goParent, "SBase/SPlayerinfo", true, false );
		}
	}
}
