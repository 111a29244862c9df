/*
 * Edits sound settings through four sliders and plays a preview while the effect or voice slider
 * is dragged. Show loads the voice list of the player's adjutant unit, sets labels and slider
 * values from SoundManager, then subscribes each slider. OnValueChanged uses the slider's
 * NUIObject tag to pick which SoundManager field to write. The values reach IniManager only in
 * OnDestroy.
 */
using UnityEngine;
using ga.util;
using UnityEngine.UI;

public class ConfigSound : MonoBehaviour
{
	/// <summary>
	/// Values start at 1 to match the iTag set on each slider's NUIObject.
	/// </summary>
	private enum E_TYPE				{ BGM = 1, SE, VOICE, BATTLEVOICERD };
	
	public Slider					_slider1;
	public Slider					_slider2;
	public Slider					_slider3;
	public Slider					_slider4;
	public Text						_text1;
	public Text						_text2;
	public Text						_text3;
	public Text						_text4;

	private UnitByteData.Param		            _stUnit;
	/// <summary>
	/// Kind of the last preview sound. Moving the effect slider stops a voice preview, and moving
	/// the voice slider stops an effect preview.
	/// </summary>
	private E_TYPE								_eType;
	/// <summary>
	/// Play slot of the current preview; reset to -1 after a stop.
	/// </summary>
	private int									_iCurSlotId			= -1;

	void OnDestroy()
	{
		IniManager.Instance.SetFloat( "S_BGM", SoundManager.instance._fVolumeBGM );
		IniManager.Instance.SetFloat( "S_SE", SoundManager.instance._fVolumeSE );
		IniManager.Instance.SetFloat( "S_VOICE", SoundManager.instance._fVolumeVOICE );
		IniManager.Instance.SetInt( "S_BATTLEVOICERD", SoundManager.instance._iBattleVOICERandom);
	}
	void Start()
	{
		Show();
	}

	public void Show()
	{
		if ( null == SoundManager.instance )
		{
			return;
		}

		_stUnit		= SharedData.tableMyUnit.Find( SharedData.stPlayer.lAdjutantUnitSn );
		string strPath								= SoundManager.GetTopVoicePath(_stUnit.iLibId);
		SoundManager.instance.LoadList(strPath);
		
		AppUI.SetText( _text1, TextManager.Get( 9004, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _text2, TextManager.Get( 9005, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _text3, TextManager.Get( 9006, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _text4, TextManager.Get( 9017, TextManager.E_TYPE.TEXT ) );

		// Values are set before the listeners are added, so these assignments trigger no preview.
		_slider1.value = SoundManager.instance._fVolumeBGM;
		_slider2.value = SoundManager.instance._fVolumeSE;
		_slider3.value = SoundManager.instance._fVolumeVOICE;
		_slider4.value = (float)SoundManager.instance._iBattleVOICERandom;
		
		_slider1.onValueChanged.AddListener(delegate ( float Slider ) { OnValueChanged( _slider1 ); });
		_slider2.onValueChanged.AddListener(delegate ( float Slider ) { OnValueChanged( _slider2 ); });
		_slider3.onValueChanged.AddListener(delegate ( float Slider ) { OnValueChanged( _slider3 ); });
		_slider4.onValueChanged.AddListener(delegate ( float Slider ) { OnValueChanged( _slider4 ); });
	}

	public void OnValueChanged( Slider slider )
	{
		E_TYPE eType			= (E_TYPE)slider.GetComponent<NUIObject>().iTag;

		switch ( eType )
		{
			case E_TYPE.BGM :
				SoundManager.instance._fVolumeBGM		= slider.value;
				break;

			case E_TYPE.SE :
				SoundManager.instance._fVolumeSE		= slider.value;

				// Moving from voice to effect stops the voice first. A new effect then plays only
				// when the slot is idle, so dragging does not restart it on every step.
				if ( E_TYPE.VOICE == _eType )
				{
					SoundManager.instance.Stop( _iCurSlotId );
					_iCurSlotId							= -1;
				}
				
				if ( false == SoundManager.instance.IsPlaying( _iCurSlotId ) )
				{
					_iCurSlotId							= SoundManager.instance.Play( 76014 );
					_eType								= E_TYPE.SE;
				}
				break;

			case E_TYPE.VOICE :
				SoundManager.instance._fVolumeVOICE		= slider.value;

				if ( E_TYPE.SE == _eType )
				{
					SoundManager.instance.Stop( _iCurSlotId );
					_iCurSlotId							= -1;
				}
				
				if ( false == SoundManager.instance.IsPlaying( _iCurSlotId ) )
				{
					_iCurSlotId							= SoundManager.instance.Play( 2506 );
					_eType								= E_TYPE.VOICE;
				}
				break;
			case E_TYPE.BATTLEVOICERD:
				// Truncates the slider value, e.g. 2.7 becomes 2.
				SoundManager.instance._iBattleVOICERandom = (int)slider.value;
				break;
		}
	}
}
