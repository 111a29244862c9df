/*
 * Creates one labelled toggle from a prefab under a parent that holds a ToggleGroup and places it
 * in a two-column grid. Its text comes from TextManager, chosen by the parameter type and the
 * toggle's count. For PARTS it can also switch the toggle on and attach a caller callback that
 * runs on every value change.
 */
using UnityEngine;
using UnityEngine.UI;

public class LongToggle : MonoBehaviour
{
    public Text _text;

    public static GameObject InstantiatePrefab( GameObject goPrefab , GameObject goParent , int iCount , Defines.E_PARAMETER_TYPE eType ,params object[] aoParam )
    {
        GameObject toggleObject = GameObject.Instantiate( goPrefab );

        toggleObject.name = "toggle" + iCount;
        toggleObject.transform.SetParent( goParent.transform );
        // Column is iCount % 2 and row is iCount / 2, so x is -172 or 35 and y drops 59 per row
        // from 515. For example, iCount 5 gives x 35 and y 515 - 118 = 397.
        AppUI.SetLocalPosition( toggleObject.transform , -172 + (207*(iCount%2)) , 515 - 59*(iCount/2) , float.NaN );

        Toggle toggle = toggleObject.GetComponent<Toggle>();
        // All toggles made under one parent share its ToggleGroup.
        toggle.group = goParent.GetComponent<ToggleGroup>( ); 
        LongToggle longToggle =  toggle.GetComponent<LongToggle>();


        switch ( eType )
        {
            case Defines.E_PARAMETER_TYPE.UNITS:
                {
                    // UNITS labels start at text id 2511, while PARTS and ATTRIBUTE labels start
                    // at 3100, both offset by iCount.
                    AppUI.SetText( longToggle._text , TextManager.Get( (2511+iCount) , TextManager.E_TYPE.TEXT ) );
                    break;
                }
            case Defines.E_PARAMETER_TYPE.PARTS:
                {
					System.Func<Toggle,bool> _delCallback = null;
                    if ( aoParam != null )
                    {
                        // When present, aoParam must have at least three entries: [0] the
                        // E_PARTS_TYPE, [1] an optional int naming the toggle to switch on, and
                        // [2] an optional Func<Toggle,bool>.
                        Defines.E_PARTS_TYPE ePartsType = ( Defines.E_PARTS_TYPE ) aoParam[0];
                    
                        if ( null != aoParam[1] )
                        {
                            int iPartsNum = (int)aoParam[1];
                        
                            if ( iPartsNum == iCount && false == toggle.isOn )
                            {
                                // The callback is not registered until below, so this first
                                // switch-on does not call it.
                                toggle.isOn = true;
                            }
                        }

                        if ( null != aoParam[2] )
                        {
                            _delCallback = (System.Func<Toggle,bool>)aoParam[2];
                        }

                        // Any other parts type leaves the label unset.
                        if ( ePartsType == Defines.E_PARTS_TYPE.WEAPON )
                        {
                            AppUI.SetText( longToggle._text , TextManager.Get( (3100+iCount) , TextManager.E_TYPE.TEXT ) );
                        }
						else if ( ePartsType == Defines.E_PARTS_TYPE.TOP )
						{
							// For TOP, counts from 7 upward are shifted by 5, so iCount 8 reads id
							// 3113. The shift changes only the label, since the position is
							// already set.
							if ( iCount >= 7 )
							{
								// 7 --> 12
								iCount += 5;
							}
							AppUI.SetText( longToggle._text , TextManager.Get( (3100+iCount) , TextManager.E_TYPE.TEXT ) );
						}
						else if ( ePartsType == Defines.E_PARTS_TYPE.LEG )
						{
							// For LEG the shift is 8, so iCount 7 reads id 3115.
							if ( iCount >= 7 )
							{
								// 7 --> 15
								iCount += 8;
							}
							AppUI.SetText( longToggle._text , TextManager.Get( (3100+iCount) , TextManager.E_TYPE.TEXT ) );
						}

                    }
                    else
                    {
                        AppUI.SetText( longToggle._text , TextManager.Get( (3100+iCount) , TextManager.E_TYPE.TEXT ) );
                    }
                    
                    // Clears runtime listeners so that the lambda below is the only one added in
                    // code.
                    toggle.onValueChanged.RemoveAllListeners(); //==Listener초기화
                    // The callback runs on every change, whether the toggle turns on or off, and
                    // its bool result is ignored.
                    toggle.onValueChanged.AddListener( ( bool val ) =>
                                                      {
                        if ( _delCallback != null )
                        {
                            _delCallback( toggle );
                        }
                    } );
                    
                    break;
                }
            case Defines.E_PARAMETER_TYPE.ATTRIBUTE:
                {
					
                    AppUI.SetText( longToggle._text , TextManager.Get( (3100+iCount) , TextManager.E_TYPE.TEXT ) );
                    break;
                }
        }
        return toggleObject;
    }
}
