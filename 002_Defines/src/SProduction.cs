/*
 * Plays a two-act reveal of a tank part (weapon, top or leg). PreStart reads the part's rarity,
 * id, grade, type and effect level, starts a coroutine that loads the part's 3D model from local
 * asset bundles, and starts act one. CoAct1 waits for the loader to set _bLoaded, lowers the
 * curtain, flickers the smoke and may raise the girl group, then calls SetState to start CoAct2,
 * which lifts the model into view and shows the grade icon and stars. Taps and the back button
 * both go through OnClickScreen, which either skips to act two or, three seconds into it, marks
 * the part as owned and returns to the previous scene. OnPreDestroy fades the scene out before it
 * is removed.
 */
using System;
using System.Collections;
using UnityEngine;
using ga.util;

public class SProduction : NUIBaseScene
{
    /// <summary>
    /// Root of act one; OnClickScreen hides it when a tap skips straight to act two.
    /// </summary>
    public GameObject   _goAct1;
    /// <summary>
    /// Root of act two; Awake deactivates it and CoAct2 turns it back on.
    /// </summary>
    public GameObject   _goAct2;
    
    
    /// <summary>
    /// Awake parks the curtain at y 800 and CoAct1 moves it to y 0; its BGgray child holds the six
    /// smoke images.
    /// </summary>
    public GameObject   _goCurtain;
    public GameObject   _goEffStar;
    public GameObject   _goBlack;
    
    /// <summary>
    /// The loaders place this camera next to the instantiated model; the single-piece weapon path
    /// also tilts it 14 degrees about x.
    /// </summary>
    public GameObject   _goCamera3D;

    public UnityEngine.UI.Image _imgShadow;
    
    public UnityEngine.UI.Image _imgGrade;
    
    /// <summary>
    /// Filled in Awake from children imgStar1 to imgStar5, so it is hidden from the inspector;
    /// CoAct2 shows the first _iGrade of them.
    /// </summary>
    [HideInInspector]
    public UnityEngine.UI.Image[] _aimgStar;
    /// <summary>
    /// Filled in Awake from children smoke1 to smoke6 under the curtain's BGgray; CoAct1
    /// cross-fades them.
    /// </summary>
    [HideInInspector]
    public UnityEngine.UI.Image[] _aimgSmoke;
    public UnityEngine.UI.Image _imgBlink;
    public UnityEngine.UI.Image _bgGray;


    public GameObject _goGirlGrp;
    public UnityEngine.UI.Image _imgFace;
    public UnityEngine.UI.Image _imgBalloon;

    public UnityEngine.UI.Text _txtSpeech;
   
    public UnityEngine.UI.Image _imgFloor;
    
    public UnityEngine.UI.Image _imgWinkStar;
    
    /// <summary>
    /// Instance of the loaded part model, assigned by CoCreateParts or CoCreateWeapon; it stays
    /// null until loading finishes, and CoAct2 and OnPreDestroy both tween it.
    /// </summary>
    GameObject  _goModel;

    Defines.E_PARTS_RARITY _eRarity;
    int  _iPartsId;
    /// <summary>
    /// Number of stars CoAct2 reveals, one per step.
    /// </summary>
    int  _iGrade;
    Defines.E_PARTS_TYPE _ePartsType;
    /// <summary>
    /// Read from a boxed byte; 2 and 3 pick the small or big balloon in CoGirlUpDown, and CoAct1
    /// raises the girl group only when it is above 1.
    /// </summary>
    int _iEffectLevel;
    
    /// <summary>
    /// Gate between loading and animation: the loaders clear it on entry and set it at the end;
    /// CoAct1 waits on it and OnClickScreen ignores act-one taps while it is false.
    /// </summary>
    bool        _bLoaded;
    /// <summary>
    /// Real time at which act two started; OnClickScreen allows leaving only three seconds after
    /// it.
    /// </summary>
    float       _fTimeSkip;
    /// <summary>
    /// How far the model's lowest renderer bound reaches below zero, stored as a positive number;
    /// CoAct2 adds it to the weapon and top target height.
    /// </summary>
    float       _fModelMinY;

    E_STATE     _eState;
    #region -------------------- 초기화
    /// <summary>
    /// Values start at 1, so _eState's default 0 matches neither act until Awake sets ACT1.
    /// </summary>
    enum E_STATE
    {
        ACT1 = 1,
        ACT2 = 2
    }

    /// <summary>
    /// Stops all sounds, fades this object to alpha 0 and drops the model to y -30 over 0.5 s, then
    /// returns true.
    /// </summary>
    public override bool OnPreDestroy()
    {      
        ga.util.SingletonMono<SoundManager>.instance.StopAll();
        iTween.ColorTo(gameObject, iTween.Hash("a", 0, "time", 0.5f));
        iTween.MoveTo(_goModel, iTween.Hash("y", -30, "time", 0.5f));
        // The 0.6 s delay lets the 0.5 s fade and drop tweens finish before OnDestroy runs.
        Invoke("OnDestroy", 0.6f);
        return true;
    }
    /// <summary>
    /// Hides the face, black overlay and floor, pauses the BGM, parks the curtain, caches the smoke
    /// and star images, and keeps act two inactive.
    /// </summary>
    protected override void Awake()
    {
        _imgFace.enabled = false;
        _goBlack.SetActive(false);
        _imgFloor.enabled = false;
        _eState              = E_STATE.ACT1;
        SoundOutputManager.PauseBGM();
        
        AppUI.SetLocalPosition(_goCurtain.transform, y: 800);
        Transform trBGGray = _goCurtain.transform.FindChild("BGgray");
        

        int iCount;
        _aimgSmoke = new UnityEngine.UI.Image[6];
        for (iCount = 0; iCount < 6; iCount++)
        {
            // Each name must exist as a child; if FindChild returns null, GetComponent throws a
            // NullReferenceException and the rest of Awake is skipped.
            _aimgSmoke[iCount] = trBGGray.FindChild("smoke" + (iCount+1)).GetComponent<UnityEngine.UI.Image>();
        }

        _aimgStar = new UnityEngine.UI.Image[5];
        for (iCount = 0; iCount < 5; iCount++)
        {
            _aimgStar[iCount] = _goEffStar.transform.FindChild("imgStar" + (iCount+1)).GetComponent<UnityEngine.UI.Image>();
        }

        _goAct2.SetActive(false);
        
    }
    /// <summary>
    /// aoParam order: root GameObject, rarity as int, part id, grade, part type as int, effect
    /// level as byte.
    /// </summary>
    public override void PreStart(object[] aoParam)
    {        
        GameObject goRoot            = (GameObject)aoParam[0];

        _eRarity = (Defines.E_PARTS_RARITY)((int)aoParam[1]);
        _iPartsId = (int)aoParam[2];
        _iGrade = (int)aoParam[3];
        _ePartsType = (Defines.E_PARTS_TYPE)((int)aoParam[4]);
        // Unboxing needs the element to be a boxed byte; a boxed int here throws
        // InvalidCastException.
        _iEffectLevel = (byte)aoParam[5];
        
        transform.name          = "SProduction";
        transform.SetParent(goRoot.transform);

        _goEffStar.SetActive(false);

        // Weapons use the weapon loader, which also handles two-piece models. Tops and legs use
        // the general loader. For any other type no loader runs, so _bLoaded stays false and
        // CoAct1 keeps waiting.
        switch (_ePartsType) {
            case Defines.E_PARTS_TYPE.WEAPON:
                StartCoroutine(CoCreateWeapon(_iPartsId));                
                break;
            case Defines.E_PARTS_TYPE.TOP:
            case Defines.E_PARTS_TYPE.LEG:
                StartCoroutine(CoCreateParts(_iPartsId, _ePartsType));                
                break;
        }
        // Act one starts right away but waits inside CoAct1 until the loader started above
        // finishes.
        SetState(E_STATE.ACT1);
    }
    #endregion

    #region -------------------- 상태 관리
    /// <summary>
    /// Starts the coroutine for the requested act and records it in _eState.
    /// </summary>
    void SetState(E_STATE eState)
    {
        switch (eState)
        {
            case E_STATE.ACT1:
                StartCoroutine(CoAct1(_eRarity, _iGrade, _ePartsType));
                break;
            case E_STATE.ACT2:
                // Both the end of CoAct1 and a tap in OnClickScreen request ACT2. This guard makes
                // the second request return, so CoAct2 runs only once; the tap path leaves CoAct1
                // running and its final call lands here.
                if (_eState == eState) return;
                StartCoroutine(CoAct2(_eRarity, _iGrade, _ePartsType));
                break;
        }
        _eState = eState;
    }
    #endregion
    /// <summary>
    /// Raises the girl group, shows a reaction by rarity, waits 1.5 s and lowers the group to y
    /// -1000.
    /// </summary>
    IEnumerator CoGirlUpDown(Defines.E_PARTS_RARITY eRarity)
    {
        // Effect level 2 picks the small balloon and text 15010, level 3 the big balloon and text
        // 15009; any other level leaves both unchanged.
        switch (_iEffectLevel)
        {
                case 2:
                AppUI.SetImage(_imgBalloon, "img/develop/Baloon_Small");
                AppUI.SetText(_txtSpeech, TextManager.Get(15010, TextManager.E_TYPE.TEXT).strText);
                break;
            case 3:
                AppUI.SetImage(_imgBalloon, "img/develop/Baloon_big");
                AppUI.SetText(_txtSpeech, TextManager.Get(15009, TextManager.E_TYPE.TEXT).strText);
                break;
        }

        _imgFace.enabled = true;
        _imgWinkStar.enabled = false;
        iTween.MoveTo(_goGirlGrp.gameObject, iTween.Hash("y", 0, "easetype" , iTween.EaseType.easeOutBack, "time", 0.5f));
        yield return new WaitForSeconds(0.5f + 0.01f); // 강제로 틱 만들게하기 서버틱강제조정
        // COMMON, RARE and HIGH_RARE show the small-success face plus the wink-star tween; any
        // other rarity shows the big-success face, pulses the balloon and shakes the group.
        switch (eRarity)
        {
            case Defines.E_PARTS_RARITY.COMMON:
            case Defines.E_PARTS_RARITY.RARE:
            case Defines.E_PARTS_RARITY.HIGH_RARE:
                _imgFace.transform.localPosition = new Vector3(-6, 180f, 0f);
                AppUI.SetImage(_imgFace, "img/develop/smallsuccess");
                yield return new WaitForSeconds(TWEEN_TIME);
                _imgFace.enabled = false;
                // Drives UpdateWinkValue with a value rising from 0 to 3 over 3 s; the tween
                // object is the wink star, and the callbacks go to this object.
                iTween.ValueTo(_imgWinkStar.gameObject, iTween.Hash("from", 0, "to", 3f, "time", 3f, "onupdatetarget", gameObject, "onupdate", "UpdateWinkValue"));
                yield return new WaitForSeconds(TWEEN_TIME);
                _imgFace.enabled = true;
                break;
            default:
                AppUI.SetImage(_imgFace, "img/develop/bigsuccess");
                // Queues 30 scale tweens that alternate between sizes 2.0 and 2.2. Tween 0 goes to
                // 2.0 after one TWEEN_DELAY, tween 1 to 2.2 after two, and so on, which makes the
                // balloon pulse.
                for (int iCount = 0; iCount < 30; iCount++)
                {
                    float fSize = 2f + 0.2f * (iCount % 2);
                    iTween.ScaleTo(_imgBalloon.gameObject, iTween.Hash("x", fSize, "y", fSize, "time", TWEEN_DELAY, "delay", TWEEN_DELAY + TWEEN_DELAY * iCount));
                }
                iTween.ShakePosition(_goGirlGrp , iTween.Hash("x", 3, "time", 1.49f));
                break;
        }
        
        // The group stays up for 1.5 s after the reaction before it drops.
        yield return new WaitForSeconds(1.5f);
        iTween.MoveTo(_goGirlGrp, iTween.Hash("y", -1000, "easetype" , iTween.EaseType.easeInBack, "time", 0.5f));
    }

    /// <summary>
    /// Called each tween update with fVal from 0 to 3. Position x runs from -90 at 0 to -180 at 3,
    /// scale from 0.5 to 1.0, and alpha grows by 0.5 per unit above TWEEN_TIME.
    /// </summary>
    void UpdateWinkValue(float fVal)
    {
        _imgWinkStar.enabled = true;
        AppUI.SetLocalPosition(_imgWinkStar.transform, -90f - fVal * 30f, 180f, 0f);
        float fAlpha = TWEEN_TIME + (fVal * 0.5f);
        AppUI.SetColor( _imgWinkStar,  a : fAlpha);
        float fScale = 0.5f +  0.5f * fVal/3;
        AppUI.SetLocalScale(_imgWinkStar.transform, fScale, fScale);

    }
    #region -------------------- 연출 관리
    /// <summary>
    /// Act one, which runs only after the model has loaded; the iGrade and ePartsType parameters
    /// are not read here.
    /// </summary>
    IEnumerator CoAct1(Defines.E_PARTS_RARITY eRarity, int iGrade, Defines.E_PARTS_TYPE ePartsType)
    {
        while (_bLoaded == false)
        {
            yield return null;
        }
        int iCount;
        // Stars and smoke are hidden first, so the smoke appears only once the curtain is down.
        for (iCount = 0; iCount < _aimgStar.Length; iCount++)
        {
            _aimgStar[iCount].gameObject.SetActive(false);
        }
        for (iCount = 0; iCount < _aimgSmoke.Length; iCount++)
        {
            _aimgSmoke[iCount].gameObject.SetActive(false);
        }

        SingletonMono<SoundManager>.instance.Play(67061);

        iTween.MoveTo(_goCurtain, iTween.Hash("y", 0, "time", 0.5f));
        yield return new WaitForSeconds(0.4f);
        _goBlack.SetActive(true);
        for (iCount = 0; iCount < _aimgSmoke.Length; iCount++)
        {
            _aimgSmoke[iCount].gameObject.SetActive(true);
        }
        // Four passes of about 0.8 s each. Only pass 1 sets the rarity icon and may start the girl
        // reaction, so it overlaps the remaining passes.
        for (iCount = 0; iCount < 4; iCount++)
        {
            if (1 == iCount)
            {
                switch (eRarity)
                {
                    case Defines.E_PARTS_RARITY.COMMON:
                        AppUI.SetImage(_imgGrade, "img/develop/icon_common");
                        break;
                    case Defines.E_PARTS_RARITY.RARE:
                        AppUI.SetImage(_imgGrade, "img/develop/icon_rare");
                        break;
                    case Defines.E_PARTS_RARITY.HIGH_RARE:
                        AppUI.SetImage(_imgGrade, "img/develop/icon_highrare");
                        break;
                    case Defines.E_PARTS_RARITY.LEGEND:
                    case Defines.E_PARTS_RARITY.UNIQUE:
                        AppUI.SetImage(_imgGrade, "img/develop/icon_legend");
                        break;
                }
                
                // COMMON parts and effect levels of 1 or below get no girl reaction, so
                // CoGirlUpDown's COMMON case is not reached from here.
                if (eRarity != Defines.E_PARTS_RARITY.COMMON && _iEffectLevel > 1)
                {
                    SingletonMono<SoundManager>.instance.Play(2508);
                    StartCoroutine(CoGirlUpDown(eRarity));
                }
            }

            for (int iSmoke = 0; iSmoke < _aimgSmoke.Length; iSmoke++)
            {
                // Even-indexed smoke fades to alpha 0 and odd to 1, then the next loop swaps them;
                // over one pass each image fades out and back in.
                iTween.ColorTo(_aimgSmoke[iSmoke].gameObject, iTween.Hash("a", iSmoke % 2, "time", 0.5f));
            }
            yield return new WaitForSeconds(0.4f);

            for (int iSmoke = 0; iSmoke < _aimgSmoke.Length; iSmoke++)
            {
                iTween.ColorTo(_aimgSmoke[iSmoke].gameObject, iTween.Hash("a", (1 + iSmoke) % 2, "time", 0.5f));
            }

            yield return new WaitForSeconds(0.4f);
        }

        // Lifts the gray background to y 800 as act one hands over to act two.
        iTween.MoveTo(_bgGray.gameObject, iTween.Hash("y", 800, "time", 0.5f));

        SetState(E_STATE.ACT2);
    }

    /// <summary>
    /// Act two: shows the floor, lifts the model, then reveals the shadow, the grade icon and
    /// iGrade stars in turn, and leaves the blink image pulsing.
    /// </summary>
    IEnumerator CoAct2(Defines.E_PARTS_RARITY eRarity, int iGrade, Defines.E_PARTS_TYPE ePartsType)                                                                                                     
    {
        _goAct2.SetActive(true);
        _imgShadow.gameObject.SetActive(false);
        _imgGrade.gameObject.SetActive(false);
        _imgBlink.gameObject.SetActive(false);
        _goEffStar.SetActive(true);

        yield return new WaitForEndOfFrame();

        // Taken after one frame; OnClickScreen measures its three-second wait from this time.
        _fTimeSkip = Time.realtimeSinceStartup;

        _imgFloor.enabled = true;
        iTween.ScaleTo(_imgFloor.gameObject, iTween.Hash("x", 1.43f, "y", 1.43f, "time", TWEEN_TIME));
        yield return new WaitForSeconds(0.5f);
        // Weapons and tops rise to -6 plus _fModelMinY; with a lowest bound of -2.5 the target is
        // -3.5. Legs always go to -8.
        switch (ePartsType)
        {
            case Defines.E_PARTS_TYPE.WEAPON:
            case Defines.E_PARTS_TYPE.TOP:
                iTween.MoveTo(_goModel, iTween.Hash("y", -6f + _fModelMinY, "time", TWEEN_TIME));
                break;
            case Defines.E_PARTS_TYPE.LEG:
                iTween.MoveTo(_goModel, iTween.Hash("y", -8, "time", TWEEN_TIME));
                break;
        }

        
        _imgShadow.gameObject.SetActive(true);
        iTween.ScaleFrom(_imgShadow.gameObject, iTween.Hash("x", 0, "time", 0.2f));

        yield return new WaitForSeconds(0.5f+ 0.1f); // 강제로 틱 만들게하기 서버틱강제조정
        SingletonMono<SoundManager>.instance.Play(76241);
        _imgGrade.gameObject.SetActive(true);
        iTween.ScaleFrom(_imgGrade.gameObject, iTween.Hash("x", 3, "y", 3, "time", TWEEN_TIME));
        yield return new WaitForSeconds(TWEEN_TIME);

        // Each step plays sound 76242 and scales one star in from 5x. The index comes from iGrade,
        // and Awake sizes _aimgStar to 5, so a grade above 5 throws IndexOutOfRangeException.
        for (int i=0; i < iGrade; i++)
        {
            SingletonMono<SoundManager>.instance.Play(76242);
            _aimgStar[i].gameObject.SetActive(true);
            iTween.ScaleFrom(_aimgStar[i].gameObject, iTween.Hash("x", 5, "y", 5, "time", TWEEN_TIME));
            yield return new WaitForSeconds(TWEEN_TIME);
        }
        _imgBlink.gameObject.SetActive(true);
        // Ping-pong loop: the blink image fades to alpha 0 over 0.6 s and back, repeating until
        // the object is destroyed.
        iTween.ColorTo(_imgBlink.gameObject, iTween.Hash("a", 0f, "time", 0.6f, "looptype", iTween.LoopType.pingPong));
        yield return null;
    }
    #endregion

    /// <summary>
    /// Shared by taps and the back button. In act one a tap skips to act two once loading is done;
    /// in act two it leaves only after the three-second wait.
    /// </summary>
    public void OnClickScreen()
    {
        switch (_eState)
        {
            case E_STATE.ACT1:
                // Before the model exists the tap is ignored, because CoAct2 would tween a null
                // _goModel.
                if (_bLoaded == false) break;
                _goAct1.SetActive(false);
                SetState(E_STATE.ACT2);
                break;
            case E_STATE.ACT2:
                // With _fTimeSkip at 10.0, taps do nothing until realtimeSinceStartup passes 13.0.
                if (_fTimeSkip + 3.0f < Time.realtimeSinceStartup)
                {
                    Defines.TankParts stParts = null;

                    bool isNew = false;
                    switch (_ePartsType)
                    {
                        case Defines.E_PARTS_TYPE.WEAPON:
                            TankWeaponData.Param stWeapon = TeamDatabase.GetTankWeaponData(_iPartsId);
                            
                            // A library id beyond the ownership array is left unmarked; otherwise
                            // a false flag is set to true.
                            if(false == (stWeapon.iLibId >= SharedData.baHaveWeapon.Length))
                            {
                                if(SharedData.baHaveWeapon[stWeapon.iLibId] == false) { 
                                    SharedData.baHaveWeapon[stWeapon.iLibId] = true;
                                    isNew = true;
                                }
                            }

                            stParts = stWeapon;
                            break;
                        case Defines.E_PARTS_TYPE.TOP:
                            TankTopData.Param stTop = TeamDatabase.GetTankTopData(_iPartsId);
                            // Same bounds rule as weapons, applied to the top ownership array.
                            if (stTop.iLibId >= SharedData.baHaveTop.Length)
                            {
                            }
                            else
                            {
                                if (SharedData.baHaveTop[stTop.iLibId] == false)
                                {
                                    SharedData.baHaveTop[stTop.iLibId] = true;
                                    isNew = true;
                                }
                            }
                            stParts = stTop;
                            break;
                        case Defines.E_PARTS_TYPE.LEG:
                            TankLegData.Param stLeg = TeamDatabase.GetTankLegData(_iPartsId);
                            if (stLeg.iLibId >= SharedData.baHaveLeg.Length)
                            {
                            }
                            else
                            {
                                if (SharedData.baHaveLeg[stLeg.iLibId] == false)
                                {
                                    SharedData.baHaveLeg[stLeg.iLibId] = true;
                                    isNew = true;
                                }
                            }
                            stParts = stLeg;
                            break;
                    }
                    // The ownership flags above are already updated at this point; BackScene
                    // always receives true for isNew, together with the part's data row.
                    isNew = true;
                    App.sceneManager.BackScene(isNew, stParts);
                }

                break;
        }
    }

    #region -------------------- override
    /// <summary>
    /// The hardware back button goes through the same path as a tap.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        OnClickScreen();
    }
    #endregion

    #region -------------------- parts Head 모델링 작업
    /// <summary>
    /// Loads the part's model bundle by its data row's file name, falls back to the type's _0001
    /// model on a load error, instantiates it under this object, measures its lowest point and sets
    /// _bLoaded.
    /// </summary>
    IEnumerator CoCreateParts(int iPartsID, Defines.E_PARTS_TYPE ePartsType)
    {
        _bLoaded = false;
        string strPart = null;
        string strTexture = string.Empty;
        switch (ePartsType)
        {
            case Defines.E_PARTS_TYPE.WEAPON :
                TankWeaponData.Param stWeaponData = TeamDatabase.GetTankWeaponData(iPartsID);
                strPart = stWeaponData.strFileName;
                strTexture = stWeaponData.GetTextureName(stWeaponData.iTextureNum);                
                break;
            case Defines.E_PARTS_TYPE.TOP:
                TankTopData.Param stTopData = TeamDatabase.GetTankTopData(iPartsID);
                strPart = stTopData.strFileName;
                strTexture = stTopData.GetTextureName(stTopData.iTextureNum);                
                break;
            case Defines.E_PARTS_TYPE.LEG:
                TankLegData.Param stLegData = TeamDatabase.GetTankLegData(iPartsID);
                strPart = stLegData.strFileName;
                strTexture = stLegData.GetTextureName(stLegData.iTextureNum);
                break;            
        }              
        GameObject preParts = null;

        // Bundles are read from persistentDataPath/model, named file name dot the value of
        // App.GetOS().
        string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
        WWW www = WWWManager.WWW(strPath);
        // Polls once per frame until the request finishes, success or error.
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {

            preParts = WWWManager.AssetbundleLoad(www, strPart);
            
        }
        else
        {
            Debug.Log(www.error);
            // The retry loads the default model of the same type. If that fails too, preParts
            // stays null and GetComponent below throws.
            if (preParts == null)
            {
                switch (ePartsType)
                {
                    case Defines.E_PARTS_TYPE.WEAPON:
                        strPart = "weapon_0001";
                        break;
                    case Defines.E_PARTS_TYPE.TOP:
                        strPart = "top_0001";
                        break;
                    case Defines.E_PARTS_TYPE.LEG:
                        strPart = "leg_0001";
                        break;
                }
                strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
                www = WWWManager.WWW(strPath);
                while (!www.isDone)
                {
                    yield return null;
                }
                preParts = WWWManager.AssetbundleLoad(www, strPart);
            }
        }

        // The shared texture bundle for the part type is requested only when the data row names a
        // texture.
        if (strTexture.Length > 0)
        {
            switch (ePartsType)
            {
                case Defines.E_PARTS_TYPE.WEAPON:
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, "weaponTextureCommon", App.GetOS());
                    break;
                case Defines.E_PARTS_TYPE.TOP:
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, "topTextureCommon", App.GetOS());
                    break;
                case Defines.E_PARTS_TYPE.LEG:
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, "legTextureCommon", App.GetOS());
                    break;
            }
            
            www = WWWManager.WWW(strPath);
            while (!www.isDone)
            {
                yield return null;
            }
        }

        // playAutomatically is cleared on the prefab before Instantiate, so the clone copies the
        // setting and its animation does not play on its own.
        Animation ani = preParts.GetComponent<Animation>();
        if (null != ani)
        {
            ani.playAutomatically = false;
        }

        _goModel = Instantiate(preParts);
        _goModel.name = "parts";
        _goModel.transform.SetParent(this.transform);


        yield return new WaitForEndOfFrame();

        // fHeight starts at 0 and takes the lowest min.y across all renderers. Bounds at -1.2 and
        // -2.5 give -2.5, so _fModelMinY becomes 2.5; a model entirely above 0 gives 0.
        float fHeight = 0f;
        Renderer[] renderer = _goModel.GetComponentsInChildren<Renderer>();
        for (int i =0; i < renderer.Length; i++)
        {
            Bounds worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);
            Debug.LogGreen(renderer[i].gameObject.name + "  " + worldBounds.size.y + "  " + worldBounds.center.y + "  " + worldBounds.min.y);
            fHeight = Mathf.Min(fHeight, worldBounds.min.y);
        }
        _fModelMinY = -fHeight;
        Debug.LogYellow("min  " + _fModelMinY);
        AppUI.SetLocalPosition(_goCamera3D.transform,999 + 1);
        AppUI.SetLocalPosition(_goModel.transform, 1000 + 1, 17, -14);

        AppUI.SetLocalRotation(_goModel.transform, 355, 210, 358);
        // Releases CoAct1, which has been waiting on this flag.
        _bLoaded = true;
        yield return null;
    }
    #endregion
    #region -------------------- weapon Head 모델링 작업
    /// <summary>
    /// Weapon loader. Names not starting with w2 load a single bundle and may get a texture from
    /// the shared weapon texture bundle. Names starting with w2 load a left and a right piece and
    /// combine them into one model.
    /// </summary>
    IEnumerator CoCreateWeapon(int iPartsID)
    {
        _bLoaded = false;
        
        Texture2D newTexture = null;
        TankWeaponData.Param stWeaponData = TeamDatabase.GetTankWeaponData(iPartsID);
        string strPart = stWeaponData.strFileName;
        string strTexture = stWeaponData.GetTextureName(stWeaponData.iTextureNum);
        // Any file name without the w2 prefix takes the single-piece path, with w1_0001 as its
        // fallback.
        if (false == (strPart.StartsWith("w2")))
        {
            string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
            WWW www = WWWManager.WWW(strPath);
            while (!www.isDone)
            {
                yield return null;
            }

            GameObject preWep = null;
            if (string.IsNullOrEmpty(www.error))
            {
                preWep = WWWManager.AssetbundleLoad(www, strPart);
            }
            else
            {
                Debug.Log(www.error);
                if (preWep == null)
                {
                    strPart = "w1_0001";
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
                    www = WWWManager.WWW(strPath);
                    while (!www.isDone)
                    {
                        yield return null;
                    }
                    preWep = WWWManager.AssetbundleLoad(www, strPart);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, "weaponTextureCommon", App.GetOS());
                www = WWWManager.WWW(strPath);
                while (!www.isDone)
                {
                    yield return null;
                }
                // The texture is looked up in the shared bundle by the data row's texture name,
                // not by the model's file name.
                newTexture = ( Texture2D)www.assetBundle.LoadAsset(strTexture, typeof(Texture2D));
            }

            Animation ani = preWep.GetComponent<Animation>();
            if (null != ani)
            {
                ani.playAutomatically = false;
            }
            _goModel = Instantiate(preWep);
            _goModel.name = "parts";
            _goModel.transform.SetParent(this.transform);
            float fHeight = 0f;
            Renderer[] renderer = _goModel.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderer.Length; i++)
            {
                Bounds worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);
                Debug.LogGreen(renderer[i].gameObject.name + "  " + worldBounds.size.y + "  " + worldBounds.center.y + "  " + worldBounds.min.y);
                fHeight = Mathf.Min(fHeight, worldBounds.min.y);
            }
            _fModelMinY = -fHeight;
            Debug.LogYellow("min  " + _fModelMinY);
            AppUI.SetLocalPosition(_goCamera3D.transform, 999 + 1, 5, -37);
            AppUI.SetLocalRotation(_goCamera3D.transform, 14f, 0f, 0f);
            AppUI.SetLocalPosition(_goModel.transform, 1000 + 1, 17, -14);

            AppUI.SetLocalRotation(_goModel.transform, 355, 210, 358);

            if (newTexture != null)
            {
                Renderer[] listRenderer = _goModel.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < listRenderer.Length; i++)
                {
                    // Assigning through material rather than sharedMaterial gives each renderer
                    // its own material instance, so the prefab's material is left unchanged.
                    listRenderer[i].material.mainTexture = newTexture;
                }
            }
        }
        else
        {
            // Inserting at index 2 turns w2_0005 into w2l_0005 and w2r_0005; each piece falls back
            // to its own _0002 model on a load error.
            string filename1 = strPart.Insert(2, "l");
            string filename2 = strPart.Insert(2, "r");
            string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
            WWW www = WWWManager.WWW(strPath);
            while (!www.isDone)
            {
                yield return null;
            }
            GameObject preWep1 = null;
            if (string.IsNullOrEmpty(www.error))
            {
                preWep1 = WWWManager.AssetbundleLoad(www, filename1);
            }
            else
            {
                Debug.Log(www.error);
                if (preWep1 == null)
                {
                    filename1 = "w2l_0002";
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
                    www = WWWManager.WWW(strPath);
                    while (!www.isDone)
                    {
                        yield return null;
                    }
                    preWep1 = WWWManager.AssetbundleLoad(www, filename1);
                }
            }
            string strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
            WWW www2 = WWWManager.WWW(strPath2);
            while (!www2.isDone)
            {
                yield return null;
            }
            GameObject preWep2 = null;
            if (string.IsNullOrEmpty(www2.error))
            {
                preWep2 = WWWManager.AssetbundleLoad(www2, filename2);
            }
            else
            {
                Debug.Log(www2.error);
                if (preWep2 == null)
                {
                    filename2 = "w2r_0002";
                    strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
                    www2 = WWWManager.WWW(strPath2);
                    while (!www2.isDone)
                    {
                        yield return null;
                    }
                    preWep2 = WWWManager.AssetbundleLoad(www2, filename2);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, "weaponTextureCommon", App.GetOS());
                www = WWWManager.WWW(strPath);
                while (!www.isDone)
                {
                    yield return null;
                }
                newTexture = WWWManager.AssetbundleLoadTexture2D(www, strPart);
            }

            Animation ani = preWep1.GetComponent<Animation>();
            if (null != ani)
            {
                ani.playAutomatically = false;
            }

            Animation ani2 = preWep2.GetComponent<Animation>();
            if (null != ani2)
            {
                ani2.playAutomatically = false;
            }

            _goModel = (GameObject)Instantiate(preWep1, Vector3.zero, Quaternion.identity);
            GameObject goW2 = (GameObject)Instantiate(preWep2, Vector3.zero, Quaternion.identity);
            _goModel.name = "parts";
            _goModel.transform.SetParent(this.transform);
            // The right piece is parented under the left, so moving, tweening or destroying
            // _goModel acts on both.
            goW2.transform.SetParent(_goModel.transform);

            yield return new WaitForEndOfFrame();

            float fHeight = 0f;
            Renderer[] renderer = _goModel.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderer.Length; i++)
            {
                Bounds worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);
                fHeight = Mathf.Min(fHeight, worldBounds.min.y);
            }
            _fModelMinY = -fHeight;
            AppUI.SetLocalPosition(_goCamera3D.transform, 999 + 1);
            AppUI.SetLocalPosition(_goModel.transform, 1000 + 1, 17, -14);

            AppUI.SetLocalRotation(_goModel.transform, 355, 210, 358);
        }
        // Reached by both weapon paths and releases CoAct1.
        _bLoaded = true;
        yield return null;
    }
    #endregion
}
