/*
 * Shows a battle announcement with a text and an optional lifetime, hiding it when the time runs
 * out or when the battle starts fading out. Both Init overloads reset the timer and activate the
 * object through SetState; Update counts time only in the Announce_Appear state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayBattleAnnounce : MonoBehaviour
{	
	public GameObject	_goAnnounceObject;
	public Image		_imgAnnounce;
	public Text			_txtAnnounce;

	[HideInInspector]
	public enum E_ANNOUNCE_STATE
	{
		Announce_Appear,
		Announce_Disappear
	}
	public E_ANNOUNCE_STATE	_eAnnounceState;

	protected GameObject	_goPlayBattleAnnouncePrefab;
	
	float					_fLife;
	float					_fCurLife;

	bool					_IsAnnounceEnd;
	public bool IsPlaying()
	{
		// A hidden object reports false even if its state was left at appear, as after the
		// fade-out.
		if( !gameObject.activeSelf )	return false;
		if( _eAnnounceState != E_ANNOUNCE_STATE.Announce_Appear )	return false;

		return true;
	}

	public void Init( int iMissionTextIdx, float fLife )
	{
		_fLife			= fLife;
		_fCurLife		= 0f;
		AppUI.SetText( _txtAnnounce, TextManager.Get( iMissionTextIdx, TextManager.E_TYPE.MISSION ) );

		SetState( E_ANNOUNCE_STATE.Announce_Appear );
	}
	public void Init( string strText, float fLife, int iFontSize = 0)
	{
		_fLife = fLife;
		_fCurLife = 0f;
		_txtAnnounce.text = strText;
		// A size of zero or less keeps the current font size.
		if (iFontSize > 0) {
			_txtAnnounce.fontSize = iFontSize;
		}

		SetState( E_ANNOUNCE_STATE.Announce_Appear );

	}

	void SetState( E_ANNOUNCE_STATE eAnnounceState )
	{
		_eAnnounceState = eAnnounceState;
		switch( eAnnounceState )
		{
		case E_ANNOUNCE_STATE.Announce_Appear:
			{
				gameObject.SetActive(true);
			}
			break;
		case E_ANNOUNCE_STATE.Announce_Disappear:
			{
				gameObject.SetActive(false);
			}
			break;
		}
	}

	void Update ()
	{
		if( _IsAnnounceEnd == false )
		{
			if( SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.FADE_OUT )
			{
				gameObject.SetActive(false);
				// Set only here, and Init does not clear it, so after a fade-out this instance
				// stops counting.
				_IsAnnounceEnd = true;
			}
			else if( _fLife > 0 && _eAnnounceState == E_ANNOUNCE_STATE.Announce_Appear )
			{
				// Reached only for a positive life, so a life of zero or less never times out and
				// the text stays until the fade-out.
				_fCurLife += Time.deltaTime;
				if( _fCurLife >= _fLife )
				{
					SetState( E_ANNOUNCE_STATE.Announce_Disappear );
				}
			}
		}
	}
}
