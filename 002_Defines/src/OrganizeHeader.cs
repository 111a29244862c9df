/*
 * Drives the organize header: it finds its header object under SOrganize or SFriendDetail, shows
 * weapon, top and leg averages for a tank, shows the clock every frame, and slides itself
 * vertically. Init must run before SetProperty so the Text fields are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrganizeHeader : MonoBehaviour
{

	public Text _txtTime;
	public GameObject _goThis;
	public Text _txtWep;
	public Text _txtTop;
	public Text _txtLeg;

	public void Init( )
	{
        // SOrganize takes precedence when both screens exist; with neither, _goThis keeps its
        // assigned value.
        if( null != SOrganize._this )
        {
            _goThis = SOrganize._this._goTop.transform.FindChild( "header" ).gameObject;
        }
        else if( null != SFriendDetail._this )
        {
            _goThis = SFriendDetail._this.transform.FindChild("Top/header").gameObject;
        }
        
		if(null != _goThis)
		{
			_txtWep = _goThis.transform.FindChild( "wepval" ).GetComponent<Text>( );
			_txtTop = _goThis.transform.FindChild( "topval" ).GetComponent<Text>( );
			_txtLeg = _goThis.transform.FindChild( "legval" ).GetComponent<Text>( );
		}
	}
	
	public void SetProperty(Tank tank)
	{
        if ( null != SFriendDetail._this )
        {
            // On the friend screen the stats manager is first reset for the friend's tank; the
            // averages are then computed for the tank argument.
            StatsValuesMgr.Init( Defines.E_PARAMETER_USED.FOR_ENTIRECAL, SFriendDetail._this._tank ,true ,false);
        }
        int wep = ( int ) StatsValuesMgr.Cal_TotalFireAverage( tank );
        int top = ( int ) StatsValuesMgr.Cal_TotalTopAverage( tank );
        int leg = ( int ) StatsValuesMgr.Cal_TotalLegAverage( tank );

		// Each label is followed by a fixed run of spaces and the average truncated to an int.
		AppUI.SetText( _txtWep , TextManager.Get( 2106, TextManager.E_TYPE.TEXT ).strText + "                " + wep , -1 );
		AppUI.SetText( _txtTop , TextManager.Get( 2107, TextManager.E_TYPE.TEXT ).strText + "                " + top , -1 );
		AppUI.SetText( _txtLeg , TextManager.Get( 2108, TextManager.E_TYPE.TEXT ).strText + "                " + leg , -1 );
	}
	
	// Update is called once per frame
	void Update ()
	{
		System.DateTime today = System.DateTime.Now;

		
		// Minutes are padded to two digits but hours are not, so 9:05 shows as "9:05".
		AppUI.SetText( _txtTime , string.Format("{0}:{1:d2}", today.Hour , today.Minute ) , -1 );
	}
	
	public void TweenIn()
	{
		// Moves to y 299 over 0.5 seconds; TweenOut uses 350 with the same duration.
		iTween.MoveTo( gameObject , iTween.Hash( "y" , 299.0f , "time" , 0.5f ) );
	}
	
	public void TweenOut()
	{
		iTween.MoveTo( gameObject , iTween.Hash( "y" , 350.0f , "time" , 0.5f ) );
	}
		
}
