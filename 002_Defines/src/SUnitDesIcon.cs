/*
 * Shows a unit as a greyed-out icon placed at a random spot and angle, with its rarity badge.
 */
using UnityEngine;
using ga.util;

using UnityEngine.UI;
using Defines;

public class SUnitDesIcon : NUIBase
{
	public static SUnitDesIcon _this;

	public Image _imgRarity;

	public void DestroyDesIcon()
	{
	}
	
	public static SUnitDesIcon InstantiatePrefab( GameObject goPrefab, GameObject goParent, params object[] args ) {

		GameObject go = (GameObject)Instantiate( goPrefab );
		go.name = "SUnitDesIcon";
		go.transform.SetParent( goParent.transform );
		// Returns the component through _this, which the new object's Awake sets during
		// Instantiate when the prefab is active.
		return _this.GetComponent< SUnitDesIcon >();
	}	

	public override void Awake() {
		base.Awake();
		_this = this;
	}
	
	override public void PreStart( object[] aoParam ) {
		base.PreStart( aoParam );
	}

	public void Set( STUnitData stUnit )
	{
		// Unity's integer Range excludes the upper bound, so Y falls in -62 to 123 and the tilt in
		// -50 to 49 degrees about Z.
		int iY = UnityEngine.Random.Range( -62 , 124 );
		int iX = UnityEngine.Random.Range(  -82 , -377 );
		int iRotation = UnityEngine.Random.Range( -50 , 50 );

		Vector3 v3Position = new Vector3( iX , iY , 1.0f );
		Vector3 v3Rotation = new Vector3( 0 , 0 , iRotation );

		Image imgUnit = GetComponent< Image >();
		imgUnit.transform.localPosition = v3Position;
		imgUnit.transform.localEulerAngles = v3Rotation;

		AppUI.SetItemImage( imgUnit, Defines.E_OBJECT_KIND.UNIT, stUnit.GetImgId() );

		imgUnit.material = ( Material )Resources.Load( "Shader/UI/GrayScale" );

		AppUI.SetImage( _imgRarity, stUnit.GetRarityPath() );
	}
}
