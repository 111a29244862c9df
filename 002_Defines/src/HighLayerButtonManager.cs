/*
 * Creates standalone UI buttons that draw above the rest of the scene. InitHighLayerButton gives
 * the button its own overriding Canvas, sorted by iSortingLayerID, and a GraphicRaycaster so it
 * still takes clicks. It then adds an image or a transparent 100x100 hit area, an optional label
 * and a tap sound, and wires the click to the given delegate or to OnClickButton. When the first
 * extra parameter is a unit not yet marked owned, it also adds a new badge and marks the unit
 * owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighLayerButtonManager : MonoBehaviour
{
    public delegate void HighLayerDelegate(params object[] aoParam);
    protected HighLayerDelegate __HighLayerDelegate;

    public HighLayerButtonManager()
    {

    }
    public static GameObject InitHighLayerButton(float fPosX, float fPosY, int iSortingLayerID, string strImagePath, HighLayerDelegate Func = null, string str = "", string strName = "", params object[] aoParam)
    {
        GameObject goButton = new GameObject("btnHighLayer");
        // Layer 5 is Unity's built-in UI layer.
        goButton.layer = 5;

        if(strName.Length > 0)
            goButton.name = strName;
        else
            goButton.name = "HighLayerButton";

        AppUI.SetLocalPosition(goButton.transform, fPosX, fPosY, float.NaN);

        #region new icon

        Defines.STUnitData _unit = null;

        if( aoParam != null && aoParam.Length > 0 )
        {
            // The first extra parameter must be an STUnitData; this cast sits outside the try, so
            // any other type throws here.
            _unit = ( Defines.STUnitData )aoParam[0];

            try
            {
                Debug.LogCyan( SharedData.baHaveUnit.Length + "  " + _unit.iLibId );

                // The badge shows only the first time a unit is seen, because the flag is set true
                // afterwards; the unit is also queued in the gacha flow when that scene exists. An
                // out-of-range iLibId lands in the catch and is only logged.
                if( SharedData.baHaveUnit[_unit.iLibId] == false )
                {
                    GameObject _goNewIcon = new GameObject( "imgNew" );
                    
                    _goNewIcon.transform.SetParent( goButton.transform );
                    AppUI.SetLocalPosition( _goNewIcon.transform, -19.0f, 45.0f, float.NaN );

                    _goNewIcon.AddComponent<Image>();
                    AppUI.SetImage( _goNewIcon.GetComponent<Image>(), "img/gacha/gachanew", true );

                    if( null != gacha_scene._this )
                    {
                        gacha_scene._this._gachaflow._IsHaveNewUnit = true;
                        gacha_scene._this._gachaflow._listNewUnits.Add( _unit );
                    }
                    
                    SharedData.baHaveUnit[_unit.iLibId] = true;
                }
            }
            catch( System.Exception )
            {
                Debug.LogError( "SharedData.baHaveUnit " + SharedData.baHaveUnit.Length + "  " + _unit.iLibId );   
            }
        }
        #endregion

        HighLayerButtonManager hlManager = goButton.AddComponent<HighLayerButtonManager>();

        Transform trsCanvas = GameObject.Find("Canvas/scene").transform.GetChild(1);
        // Passing false keeps the local position set above instead of recomputing it for the new
        // parent, which is the second child of Canvas/scene.
        goButton.transform.SetParent(trsCanvas, false);
        
        Canvas cCanvas = goButton.AddComponent<Canvas>();
        cCanvas.overrideSorting = true;
        cCanvas.sortingOrder = iSortingLayerID;

        GraphicRaycaster goRayCaster = goButton.AddComponent<GraphicRaycaster>();
        goRayCaster.ignoreReversedGraphics = true;

        Image image = goButton.AddComponent<Image>();

        if(strImagePath.Length > 0)
        {
            AppUI.SetImage( image, strImagePath, true );
        }
        else
        {
            AppUI.SetTransparence(image);
            Vector2 vSize = image.rectTransform.sizeDelta;
            vSize.x = 100;
            vSize.y = 100;
            image.rectTransform.sizeDelta = vSize;
        }

        Button btn = goButton.AddComponent<Button>();

        //////////////////////////////////////////////
        if(str.Length > 0)
        {
            GameObject goText = new GameObject("goText");
            goText.layer = 5;

            goText.name = "HighLayerButtonText";
            goText.transform.SetParent(goButton.transform);

            AppUI.SetLocalPosition(goText.transform, 0, 0, float.NaN);
            
            Text txt = goText.AddComponent<Text>();
            txt.font = (Font)Resources.Load("Font/custom");
            txt.fontSize = 22;
            txt.text = str;
            txt.alignment = TextAnchor.MiddleCenter;
        }
        /////////////////////////////////////////////
        ButtonSound sound = goButton.AddComponent<ButtonSound>();
        sound._eSound = SoundOutputManager.E_SOUND.se_tap_fix;

        if (Func != null)
        {
            hlManager.SetFunc(btn, Func, aoParam );
        }
        else
        {
            hlManager.SetDefaultFunc(btn);
        }

        return goButton;
    }

    public void SetFunc(Button button, HighLayerDelegate Func, params object[] aoParam)
    {
        __HighLayerDelegate = Func;
        // The lambda reads the delegate field at click time and passes the aoParam given at
        // creation.
        button.onClick.AddListener(() => { this.__HighLayerDelegate.Invoke(aoParam); });
    }

    public void SetDefaultFunc(Button button)
    {
        button.onClick.AddListener( () => { this.OnClickButton(); } );        
    }
    
    /// <summary>
    /// Fallback when no delegate is given; subclasses can override it.
    /// </summary>
    public virtual void OnClickButton()
    {
        Debug.LogGreen("Plz SetDefault Function");
    }
}
