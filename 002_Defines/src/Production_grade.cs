/*
 * Runs one parts-development reveal. On Start it copies the chosen part, rarity, effect, sound and
 * texture settings from SDevelop._this, starts a coroutine that loads and places the 3D model in
 * _goParts, and sets the balloon text and rarity icon. Update counts a six-second timer down, or a
 * single touch starts coSkip. Either path calls CreateTankParts at most once, guarded by
 * _IsProductionEnd, then hands off to coResult_10 when SDevelop lists more than one development,
 * or to coDestroy otherwise. _goParts is shared: the loaders create it, coSkip waits for it,
 * DropRealPartsModel tweens it and the finishing coroutines destroy it.
 */
using System.Collections;
using System.Collections.Generic;
using ga.util;
using UnityEngine;
using UnityEngine.UI;

public class Production_grade : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance.
    /// </summary>
    public static Production_grade _this;

    public SpriteRenderer _imgGirl;
    /// <summary>
    /// For effect level 5, Start replaces this with the Text under "110/Baloon_big/nanaka_text2",
    /// so BalloonTextEnable and BalloonTextDiable then toggle that object instead.
    /// </summary>
    public Text _txtBalloon;

    /// <summary>
    /// Root of the displayed model. It stays null until a loader coroutine creates it, and coSkip
    /// polls for it before skipping.
    /// </summary>
    private GameObject _goParts;
    /// <summary>
    /// Declared but never assigned here.
    /// </summary>
    private Camera _goCamera3D;

    private int _iPartsId;
    private int _iPartsGrade;
    private Defines.E_TANK_PARTS _ePartsType;
    /// <summary>
    /// Seconds left in the automatic reveal. Update subtracts Time.deltaTime and finalizes once the
    /// value drops below 0, so the reveal lasts about six seconds when not skipped.
    /// </summary>
    private float _fTotalFrame = 6;
    /// <summary>
    /// Set by whichever loader ran, from the model's renderer bounds. Its sign depends on the
    /// loader, and both DropRealPartsModel and the loaders' final y position use it.
    /// </summary>
    private float _fModelMinY;

    private Sprite _sprParts;

    /// <summary>
    /// Becomes true once the reveal is finalized by the timer or by coSkip. It stops the timer
    /// branch in Update and makes a late coSkip return early, so CreateTankParts never runs twice.
    /// </summary>
    private bool _IsProductionEnd = false;
    /// <summary>
    /// Written by CreateTankParts and passed to coDestroy, where it decides whether the parts
    /// detail sub-scene opens.
    /// </summary>
    private bool _bShowDetail;

    /// <summary>
    /// 0 means a touch may still skip. A skip sets it to 1, and so does the timer once fewer than
    /// two seconds remain, after which touches no longer start coSkip.
    /// </summary>
    [HideInInspector] public int _iClickCount;
    private int _iEffectLevel;
    private int _iSoundLevel;
    private int _iTextureId;

    /// <summary>
    /// Filled by coResult_10 with one cell per entry of SDevelop._this._listDevelop_l0, in list
    /// order.
    /// </summary>
    [HideInInspector] public List<CellDevelop_10> _listCellDev_10;

    /// <summary>
    /// Only used by the SET loader, which puts this Tank on the "Set" child of _goParts.
    /// </summary>
    private Tank _tank;

    void Start()
    {
        _this = this;
        Debug.LogCyan("Set Production!");
        // Moves the grandparent under ProductionCanvas so the whole reveal renders inside that
        // canvas. coDestroy destroys this same grandparent at the end.
        transform.parent.parent.SetParent(GameObject.Find("ProductionCanvas").transform);
        _listCellDev_10 = new List<CellDevelop_10>();

        // Copies the production settings once here. coResult_10 and the sound methods still read
        // SDevelop._this live.
        _iPartsId = SDevelop._this._iPartsIdForProduction;
        _iPartsGrade = SDevelop._this._iPartsGradeForProduction;
        _ePartsType = SDevelop._this._ePartsTypeForProduction;
        _iEffectLevel = SDevelop._this._iEffectLevel;
        _iTextureId = SDevelop._this._iTextureId;
        _iSoundLevel = SDevelop._this._iSoundLevel;
        var epr = SDevelop._this._ePartsRarityForProduction;

        // WEAPON uses CoCreateWeapon, which also handles two-piece models; TOP and LEG share
        // CoCreateParts; SET builds a Tank preview. Part types without a case start no loader
        // here.
        switch (_ePartsType)
        {
            case Defines.E_TANK_PARTS.WEAPON:
                StartCoroutine(CoCreateWeapon(_iPartsId));
                break;
            case Defines.E_TANK_PARTS.TOP:
            case Defines.E_TANK_PARTS.LEG:
                StartCoroutine(CoCreateParts(_iPartsId, _ePartsType));
                break;
            case Defines.E_TANK_PARTS.SET:
                int iWeaponId = 0;
                int iTopId = 0;
                int iLegId = 0;
                TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, _iPartsId);
                StartCoroutine(coCreateSetHagane(_iPartsId));
                break;
        }

        // The rarity picks the icon file, e.g. RARE gives "img/develop/icon_rare". The sprite is
        // applied at the end of Start.
        string strIcon = "img/develop/icon_{0}";
        var strName = string.Empty;
        switch (epr)
        {
            case Defines.E_PARTS_RARITY.COMMON:
                strName = "common";
                break;
            case Defines.E_PARTS_RARITY.RARE:
                strName = "rare";
                break;
            case Defines.E_PARTS_RARITY.HIGH_RARE:
                strName = "highrare";
                break;
            case Defines.E_PARTS_RARITY.LEGEND:
                strName = "legend";
                break;
            case Defines.E_PARTS_RARITY.HIGHLEGEND:
                strName = "ippin";
                break;
        }

        // Only effect levels 3 to 5 change the balloon; other levels keep its default font and
        // text. The text id is _iSelectBase plus an offset that depends on the effect level and on
        // whether the development is NORMAL or LUXURY.
        switch (_iEffectLevel)
        {
            case 3:
            case 4:
                _txtBalloon.font = (Font)Resources.Load("Font/custom");
                switch (SDevelop._this._eDevType)
                {
                    case SDevelop.E_DEV_TYPE.NORMAL:
                        AppUI.SetText(_txtBalloon, TextManager.Get(SDevelop._this._iSelectBase + 906, TextManager.E_TYPE.BASEMENT));
                        break;
                    case SDevelop.E_DEV_TYPE.LUXURY:
                        AppUI.SetText(_txtBalloon, TextManager.Get(SDevelop._this._iSelectBase + 908, TextManager.E_TYPE.BASEMENT));
                        break;
                }

                break;
            case 5:
                // Level 5 writes to a different balloon Text than levels 3 and 4. Reassigning the
                // field makes the later balloon toggles act on it.
                _txtBalloon = transform.FindChild("110/Baloon_big/nanaka_text2").GetComponent<Text>();
                _txtBalloon.font = (Font)Resources.Load("Font/custom");
                switch (SDevelop._this._eDevType)
                {
                    case SDevelop.E_DEV_TYPE.NORMAL:
                        AppUI.SetText(_txtBalloon, TextManager.Get(SDevelop._this._iSelectBase + 907, TextManager.E_TYPE.BASEMENT));
                        break;
                    case SDevelop.E_DEV_TYPE.LUXURY:
                        AppUI.SetText(_txtBalloon, TextManager.Get(SDevelop._this._iSelectBase + 909, TextManager.E_TYPE.BASEMENT));
                        break;
                }

                break;
        }

        // The icon goes on the first child of "70". coResult_10 later clears this renderer's
        // material and hides the whole "70" object.
        SpriteRenderer sprRenderer = transform.FindChild("70").GetChild(0).GetComponent<SpriteRenderer>();
        var sprNewIcon = AppUI.LoadSprite(string.Format(strIcon, strName));
        sprRenderer.sprite = sprNewIcon;
    }

    void Update()
    {
        // A skip needs exactly one touch and no earlier skip or closed window. In a frame that
        // takes this branch, the timer below does not advance.
        if (1 == Input.touchCount && 0 == _iClickCount)
        {
            // The touch is ignored when dev_scene has no instance or has already skipped.
            if (null != dev_scene._this && !dev_scene._this._IsAlreadySkip)
            {
                // Stops running sounds before the animation jumps ahead in coSkip.
                SoundManager.instance.StopAll();
                _iClickCount = 1;
                StartCoroutine(coSkip());
            }
        }
        else if (!_IsProductionEnd)
        {
            _fTotalFrame -= Time.deltaTime;

            // While 0 to 2 seconds remain, the skip window is closed so that a skip cannot race
            // the automatic finish.
            if (_fTotalFrame > 0 && _fTotalFrame < 2)
            {
                _iClickCount = 1;
            }

            // Once the timer passes 0, this runs the same finalize sequence as coSkip.
            if (_fTotalFrame < 0)
            {
                //한번만 실행하기 위해서.
                if (!_IsProductionEnd)
                {
                    // Records ownership of the part and returns its data for coDestroy.
                    var stData = CreateTankParts();
                    SDevelop._this.TweenOut();
                    var count = SDevelop._this._listDevelop_l0.Count;

                    // Example: ten pending developments open the grid result in coResult_10; a
                    // single one goes to coDestroy with the part data.
                    if (count > 1)
                        StartCoroutine(coResult_10());
                    else
                        StartCoroutine(coDestroy(_bShowDetail, stData));
                }
                // Setting this keeps the else-if branch from running again, which ends the timer.
                _IsProductionEnd = true;
            }
        }
    }

    public void BalloonTextEnable()
    {
        _txtBalloon.gameObject.SetActive(true);
    }

    public void BalloonTextDiable()
    {
        _txtBalloon.gameObject.SetActive(false);
    }

    public void StartGradeProduction()
    {
        // The effect is created under ProductionCanvas and found later by the name "dev_grade":
        // coResult_10 hides it and coDestroy destroys it.
        EffectManager.instance.PlayDevelopEffect("dev_grade", GameObject.Find("ProductionCanvas"), "dev_grade");
    }

    /// <summary>
    /// Creates an empty "BaseDot" at the local origin of the object named "parts", which is the
    /// name the loaders give _goParts. It then tweens _goParts over 0.1 seconds to a y taken from
    /// "BaseDot_1". SET adds _fModelMinY. Other types subtract _fModelMinY times 15 (30 × 0.5),
    /// e.g. a base y of 0 and _fModelMinY of 0.5 give -7.5.
    /// </summary>
    public void DropRealPartsModel()
    {
        var ref_dummy = new GameObject("BaseDot");
        ref_dummy.transform.SetParent(GameObject.Find("parts").transform);
        AppUI.SetLocalPosition(ref_dummy.transform, 0, 0, 0);
        var refBaseDotObject = GameObject.Find("BaseDot_1");
        switch (_ePartsType)
        {
            case Defines.E_TANK_PARTS.SET:
                iTween.MoveTo(_goParts, iTween.Hash("y", refBaseDotObject.transform.localPosition.y + _fModelMinY, "time", 0.1f));
                break;
            default:
                iTween.MoveTo(_goParts, iTween.Hash("y", refBaseDotObject.transform.localPosition.y - (_fModelMinY * (30f * 0.50f)), "time", 0.1f));
                break;
        }
    }

    /// <summary>
    /// Looks up the part's data in TeamDatabase by _iPartsId and sets the matching SharedData
    /// ownership flag at its iLibId. Types without a case return null.
    /// </summary>
    private Defines.TankParts CreateTankParts()
    {
        Defines.TankParts stData = null;
        _bShowDetail = false;
        switch (_ePartsType)
        {
            case Defines.E_TANK_PARTS.WEAPON:
                stData = TeamDatabase.GetTankWeaponData(_iPartsId);
                // The flag is written only when iLibId is inside the array. A larger id still
                // returns its data but records no ownership.
                if (stData.iLibId < SharedData.baHaveWeapon.Length)
                {
                    bool isNewWeapon = !SharedData.baHaveWeapon[stData.iLibId];
                    SharedData.baHaveWeapon[stData.iLibId] = true;
                    _bShowDetail = isNewWeapon;
                }

                break;
            case Defines.E_TANK_PARTS.TOP:
                stData = TeamDatabase.GetTankTopData(_iPartsId);
                if (stData.iLibId < SharedData.baHaveTop.Length)
                {
                    bool isNewTop = !SharedData.baHaveTop[stData.iLibId];
                    SharedData.baHaveTop[stData.iLibId] = true;
                    _bShowDetail = isNewTop;
                }

                break;
            case Defines.E_TANK_PARTS.LEG:
                stData = TeamDatabase.GetTankLegData(_iPartsId);
                if (stData.iLibId < SharedData.baHaveLeg.Length)
                {
                    bool isNewLeg = !SharedData.baHaveLeg[stData.iLibId];
                    SharedData.baHaveLeg[stData.iLibId] = true;
                    _bShowDetail = isNewLeg;
                }

                break;
            case Defines.E_TANK_PARTS.SET:
                stData = TeamDatabase.GetTankSetData(_iPartsId);
                if (stData.iLibId < SharedData.baHaveSet.Length)
                {
                    bool isNewSet = !SharedData.baHaveSet[stData.iLibId];
                    SharedData.baHaveSet[stData.iLibId] = true;
                    _bShowDetail = isNewSet;
                }
                break;
        }

        _bShowDetail = true;
        return stData;
    }

    public IEnumerator coSkip()
    {
        // A skip can arrive before the model finishes loading. The spinner shows while the loop
        // polls every 0.1 seconds until a loader assigns _goParts.
        if (null == _goParts)
        {
            Loading.ShowSpin(false);
            while (null == _goParts)
            {
                yield return new WaitForSeconds(0.1f);
            }

            Loading.HideSpin(false);
        }

        // The timer may have finalized the reveal during the wait. In that case this skip does
        // nothing more.
        if (_IsProductionEnd)
        {
            yield break;
        }

        switch (_iEffectLevel)
        {
            case 3:
            case 4:
            case 5:
                BalloonTextDiable();
                break;
        }

        var MainAnimator = GetComponent<Animator>();
        var strName = "dev_scene_{0}_root_ani";
        // The state name joins the base and the effect level, e.g. base 1000 with level 3 gives
        // "dev_scene_1003_root_ani". The third argument is a normalized time built from 20 frames
        // at FRAME_RATE; for a FRAME_RATE of 30 this is about 0.67.
        MainAnimator.Play(string.Format(strName, SDevelop._this._iSelectBase + _iEffectLevel), 0, 1f / Defines.Define.FRAME_RATE * 20);

        // Set before CreateTankParts so that Update's timer branch stops in the same frame and
        // cannot finalize a second time.
        _IsProductionEnd = true;
        Defines.TankParts stParts = null;

        stParts = CreateTankParts();
        SDevelop._this.TweenOut();
        var iDevCnt = SDevelop._this._listDevelop_l0.Count;

        // Same hand-off as the timer path: more than one pending development goes to the grid
        // result, otherwise to coDestroy.
        if (iDevCnt > 1)
            StartCoroutine(coResult_10());
        else
            StartCoroutine(coDestroy(_bShowDetail, stParts));

        yield return null;
    }

    /// <summary>
    /// After 4.5 seconds, swaps the single-part reveal for a grid of results. It clears the rarity
    /// materials, destroys the model, hides the icon root and the grade effect, then spawns one
    /// cell per pending development.
    /// </summary>
    private IEnumerator coResult_10()
    {
        yield return new WaitForSeconds(4.5f);

        var strName = string.Empty;
        Defines.E_PARTS_RARITY eRarity = SDevelop._this._ePartsRarityForProduction;
        // This maps rarity to a child object of "70", not to a sprite path. Both HIGHLEGEND and
        // UNIQUE use "icon_highlegend".
        switch (eRarity)
        {
            case Defines.E_PARTS_RARITY.COMMON:
                strName = "common";
                break;
            case Defines.E_PARTS_RARITY.RARE:
                strName = "rare";
                break;
            case Defines.E_PARTS_RARITY.HIGH_RARE:
                strName = "highrare";
                break;
            case Defines.E_PARTS_RARITY.LEGEND:
                strName = "legend";
                break;
            case Defines.E_PARTS_RARITY.HIGHLEGEND:
                strName = "highlegend";
                break;
            case Defines.E_PARTS_RARITY.UNIQUE:
                strName = "highlegend";
                break;
        }

        // The icon renderer set in Start and the rarity stamp child both get their materials
        // cleared.
        SpriteRenderer sprRenderer = transform.FindChild("70").GetChild(0).GetComponent<SpriteRenderer>();
        sprRenderer.material = null;

        SpriteRenderer sprRarity = transform.FindChild(string.Format("70/icon_{0}", strName)).GetComponent<SpriteRenderer>();
        Material matEx = null;
        sprRarity.material = matEx;

        // The model is removed here because the grid replaces it; _goParts itself is not reset to
        // null.
        if (null != _goParts)
        {
            Destroy(_goParts);
        }

        var goRarity = transform.FindChild("70").gameObject;
        var goDevGradeEffect = GameObject.Find("dev_grade");

        // Hidden rather than destroyed. coDestroy later finds and destroys "dev_grade" by name.
        goRarity.SetActive(false);
        goDevGradeEffect.SetActive(false);

        //resources에서 10연차 화면만을 추가로 불러와서 ~
        var goDevelopPartsDestory = Resources.Load("Prefab/Scene/SDevelop/DevelopPartsDetroy") as GameObject;
        // The result-screen prefab is loaded from Resources and placed under this object's parent,
        // next to the cells spawned below.
        DevelopPartsDetroy.InstantiatePrefab(goDevelopPartsDestory, transform.parent.gameObject);
        var goBtnParts = Resources.Load("Prefab/Scene/SDevelop/CellDevelop_10") as GameObject;
        var iListCnt = SDevelop._this._listDevelop_l0.Count;
        int i = 0;
        // The same index i goes to both InstantiatePrefab and SetCell, so each cell's position and
        // content follow list order.
        while (i < iListCnt)
        {
            var cell = CellDevelop_10.InstantiatePrefab(goBtnParts, transform.parent.gameObject, SDevelop._this._listDevelop_l0[i], i).GetComponent<CellDevelop_10>();
            cell.SetCell(SDevelop._this._listDevelop_l0[i], i);
            _listCellDev_10.Add(cell);
            ++i;
        }

        yield return null;
    }

    /// <summary>
    /// With part data, waits out the reveal, leaves the scene, cleans up and may open the parts
    /// detail view. With null it only calls BackScene. Both paths then refresh SDevelop's UI, move
    /// the overlay and destroy this reveal's root.
    /// </summary>
    public IEnumerator coDestroy(bool bShowDetail, Defines.TankParts tankParts = null)
    {
        if (null != tankParts)
        {
            // Lets the reveal animation play for 4.5 seconds before leaving the scene.
            yield return new WaitForSeconds(4.5f);

            App.sceneManager.BackScene();
            // The spinner stays up for one frame while the scene change takes effect.
            Loading.ShowSpin(false);
            yield return new WaitForEndOfFrame();
            Loading.HideSpin(false);
            if (null != _goParts)
            {
                Destroy(_goParts);
            }

            // Destroy takes effect at the end of the frame, so the code below still runs in this
            // frame.
            Destroy(GameObject.Find("ProductionCanvas"));
            Destroy(GameObject.Find("dev_grade"));
            // The detail view hides SDevelop's background. It receives the part data and type, the
            // texture id from Start, and the serial from dev_scene, or 0 when dev_scene has no
            // instance.
            if (bShowDetail)
            {
                SDevelop._this._goBG.SetActive(false);
                long lPartsSn = 0;
                if (null != dev_scene._this)
                {
                    lPartsSn = dev_scene._this._lPartsSn;
                }

                App.sceneManager.AddSubScene(SDevelop._this.gameObject, "SPartsDetail/SPartsDetail"
                    , true, false, tankParts, tankParts.ePartsType, _iTextureId, lPartsSn);
            }
        }
        else
        {
            App.sceneManager.BackScene();
        }

        // Redraws the top bar. If the right frame is showing, its development count is reset to 1
        // and written out.
        if (null != SDevelop._this)
        {
            SDevelop._this.DrawTopBar();

            if (SDevelop._this._goRightFrame.activeSelf)
            {
                DevelopRightFrame._this._iDevCnt = 1;
                DevelopRightFrame._this.WriteDevCnt();
            }
        }

        // The overlay is moved to Canvas as its last child, so it draws above that canvas's other
        // children.
        var overlay = GameObject.Find("overlay");
        var Canvas = GameObject.Find("Canvas");
        overlay.transform.SetParent(Canvas.transform);
        overlay.transform.SetAsLastSibling();

        // The grandparent was placed under ProductionCanvas in Start. Destroying it removes the
        // whole reveal, this component included.
        Destroy(transform.parent.parent.gameObject);

        yield return null;
    }

    /// <summary>
    /// Sprite-load callback: stores the sprite and puts it on the "5/parts_sample/partsImage"
    /// renderer.
    /// </summary>
    private void OnCompleteSprite(Sprite sprite, object obj)
    {
        _sprParts = sprite;
        SpriteRenderer spr = transform.FindChild("5/parts_sample/partsImage").GetComponent<SpriteRenderer>();
        spr.sprite = _sprParts;
    }

    /// <summary>
    /// < 멀티 파츠
    /// </summary>
    private IEnumerator coCreateSetHagane(int iPartsId)
    {
        // _goParts exists from this point, so coSkip stops waiting here, before the Tank has
        // finished building its parts.
        _goParts = new GameObject("parts");

        var goParts = new GameObject("Set");
        goParts.transform.SetParent(_goParts.transform);
        _tank = goParts.AddComponent<Tank>();

        // The preview borrows the commander, attacker and driver serials from the first team of
        // the first party. Only the part ids come from the set.
        var stOriginTeam = SharedData.FindTeam(SharedData.listMyParty[0].alTeamSn[0]);
        var stVirtualTeam = new Defines.STTeamData();

        var iWeaponId = 0;
        var iTopId = 0;
        var iLegId = 0;

        // Splits the set id into its weapon, top and leg ids for the preview team.
        TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, _iPartsId);
        stVirtualTeam.iPartsWeaponId = iWeaponId;
        stVirtualTeam.iPartsTopId = iTopId;
        stVirtualTeam.iPartsLegId = iLegId;
        stVirtualTeam.lUnitCommanderSn = stOriginTeam.lUnitCommanderSn;
        stVirtualTeam.lUnitAttackerSn = stOriginTeam.lUnitAttackerSn;
        stVirtualTeam.lUnitDriverSn = stOriginTeam.lUnitDriverSn;

        // Builds the tank as a PREVIEW from the virtual team. This runs asynchronously, hence the
        // wait below.
        _tank.NewTeamSetParam(Defines.E_TANK_SIDE.PREVIEW, null, stVirtualTeam);

        // Polls once per frame until the parts change is done and the camera target node exists,
        // so the bounds below see the final model.
        while (_tank.IsChangingParts() || null == _tank._goNodeCameraTarget)
        {
            yield return new WaitForEndOfFrame();
        }

        // fHeight becomes the highest bottom edge among all renderers, starting from 0, so it
        // never goes below 0.
        var renderer = _goParts.GetComponentsInChildren<Renderer>();
        float fHeight = 0;
        for (int i = 0; i < renderer.Length; ++i)
        {
            var worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);
            Debug.LogGreen(renderer[i].gameObject.name + "  " + worldBounds.size.y + "  " + worldBounds.center.y + "  " + worldBounds.min.y);
            fHeight = Mathf.Max(fHeight, worldBounds.min.y);
        }

        // E.g. a highest bottom edge of 0.2 gives _fModelMinY = -0.2.
        _fModelMinY = -fHeight;
        Debug.LogYellow("min  " + _fModelMinY);

        AppUI.SetLocalRotation(_goParts.transform, 355, 210, 358);
        var goParents = GameObject.Find("ProductionCanvas");
        if (null != goParents)
        {
            _goParts.transform.SetParent(goParents.transform);
        }

        AppUI.SetLocalScale(_goParts.transform, 30, 30, 30);
        // E.g. _fModelMinY = -0.2 gives y = 555 + 12 + 200 = 767. This follows the 30× scale set
        // above.
        AppUI.SetLocalPosition(_goParts.transform, 0f, 555 + (-_fModelMinY * 60) + 200, 0);
    }

    /// <summary>
    /// Loads a single-piece part model and its optional material and texture bundles from
    /// persistentDataPath. It instantiates the model under ProductionCanvas, then scales it and
    /// lifts it by its lowest bounds. Start sends only TOP and LEG here.
    /// </summary>
    private IEnumerator CoCreateParts(int iPartsID, Defines.E_TANK_PARTS ePartsType)
    {
        string strPart = null;
        string strTexture = string.Empty;
        string strMaterial = string.Empty;
        Material newMaterial = null;
        Texture2D newTexture = null;

        // Each type reads its file name, plus texture and material names for _iTextureId, from its
        // own TeamDatabase table.
        switch (ePartsType)
        {
            case Defines.E_TANK_PARTS.WEAPON:
                var stWeaponData = TeamDatabase.GetTankWeaponData(iPartsID);
                strPart = stWeaponData.strFileName;
                strTexture = stWeaponData.GetTextureName(_iTextureId);
                strMaterial = stWeaponData.GetMaterialName(_iTextureId);
                break;
            case Defines.E_TANK_PARTS.TOP:
                var stTopData = TeamDatabase.GetTankTopData(iPartsID);
                strPart = stTopData.strFileName;
            strTexture = stTopData.GetTextureName(_iTextureId);
        strMaterial = stTopData.GetMaterialName(_iTextureId);
                break;
            case Defines.E_TANK_PARTS.LEG:
                var stLegData = TeamDatabase.GetTankLegData(iPartsID);
                strPart = stLegData.strFileName;
                strTexture = stLegData.GetTextureName(_iTextureId);
                strMaterial = stLegData.GetMaterialName(_iTextureId);
                break;
        }

        GameObject preParts = null;

        // The bundle is read from a local file URL under "model", with App.GetOS() as the
        // extension.
        var strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
        var www = WWWManager.WWW(strPath);

        // Yields one frame at a time until the request completes.
        while (!www.isDone)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            preParts = WWWManager.AssetbundleLoad(www, strPart, true);
        }
        else
        {
            Debug.Log(www.error);
            // On a load error, a popup names the missing file and the type's default model is
            // loaded in its place, e.g. "top_0001" for TOP.
            if (preParts == null)
            {
                Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), strPart + " is Not Found", 760, 460, true, Defines.E_POPUP.YES);
                switch (ePartsType)
                {
                    case Defines.E_TANK_PARTS.WEAPON:
                        strPart = string.Format("weapon_0001");
                        break;
                    case Defines.E_TANK_PARTS.TOP:
                        strPart = string.Format("top_0001");
                        break;
                    case Defines.E_TANK_PARTS.LEG:
                        strPart = string.Format("leg_0001");
                        break;
                }

                strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
                www = WWWManager.WWW(strPath);
                while (!www.isDone)
                {
                    yield return null;
                }

                preParts = WWWManager.AssetbundleLoad(www, strPart, true);
            }
        }

        // The material bundle is optional. An empty name or a load error leaves newMaterial null,
        // and the model keeps its own materials.
        if (strMaterial.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
            www = WWWManager.WWW(strPath);

            while (!www.isDone)
            {
                yield return null;
            }

            if (string.IsNullOrEmpty(www.error))
            {
                newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
            }
        }

        // Texture bundles come from the same "model/mat" folder as materials.
        if (strTexture.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
            www = WWWManager.WWW(strPath);
            while (!www.isDone)
            {
                yield return null;
            }

            if (string.IsNullOrEmpty(www.error))
            {
                newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
            }
        }

        // Autoplay is turned off on the loaded prefab before Instantiate, so the clone starts with
        // autoplay off too.
        var ani = preParts.GetComponent<Animation>();
        if (null != ani)
        {
            ani.playAutomatically = false;
        }
        _goParts = Instantiate(preParts);
        _goParts.name = "parts";

        var goParents = GameObject.Find("ProductionCanvas");
        if (null != goParents)
        {
            _goParts.transform.SetParent(goParents.transform);
        }

        // The texture goes onto each renderer's own material instance first. If a material also
        // loaded, assigning it replaces that instance, so the loaded material's own texture is the
        // one shown.
        var listRenderer = _goParts.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < listRenderer.Length; ++i)
        {
            if (newTexture != null)
            {
                listRenderer[i].material.mainTexture = newTexture;
            }

            if (newMaterial != null)
            {
                listRenderer[i].material = newMaterial;
            }
        }

        // Waits a frame so the new object is in place before its bounds are measured.
        yield return new WaitForEndOfFrame();
        // fHeight tracks the lowest bottom edge, starting from 0, so it is at most 0 and
        // _fModelMinY is at least 0.
        float fHeight = 0;
        var renderer = _goParts.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderer.Length; ++i)
        {
            var worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);
            Debug.LogGreen(renderer[i].gameObject.name + "  " + worldBounds.size.y + "  " + worldBounds.center.y + "  " + worldBounds.min.y);
            fHeight = Mathf.Min(fHeight, worldBounds.min.y);
        }

        // E.g. a lowest bottom edge of -0.5 gives _fModelMinY = 0.5.
        _fModelMinY = -fHeight;
        Debug.LogYellow("min  " + _fModelMinY);

        AppUI.SetLocalRotation(_goParts.transform, 355, 210, 358);
        if (null != _goParts)
        {
            switch (ePartsType)
            {
                case Defines.E_TANK_PARTS.WEAPON:
                    AppUI.SetLocalScale(_goParts.transform, 40, 40, 40);
                    break;
                case Defines.E_TANK_PARTS.TOP:
                    AppUI.SetLocalScale(_goParts.transform, 40, 40, 40);
                    break;
                default:
                    AppUI.SetLocalScale(_goParts.transform, 40, 40, 40);
                    break;
            }
            // With _fModelMinY = 0.5: y = 555 - 30 + 200 = 725, so a model reaching lower is
            // placed lower.
            AppUI.SetLocalPosition(_goParts.transform, 0f, 555f + (-_fModelMinY * 60) + 200, 0);
        }
        yield return null;
    }

    /// <summary>
    /// Loads a weapon model under ProductionCanvas. Names starting with "w2" come as separate left
    /// and right bundles joined under one root; all others load as one bundle. It then applies the
    /// optional material and texture, and positions the result by its tallest renderer.
    /// </summary>
    private IEnumerator CoCreateWeapon(int iPartsID)
    {
        Texture2D newTexture = null;
        Material newMaterial = null;

        var stWeaponData = TeamDatabase.GetTankWeaponData(iPartsID);
        string strPart = stWeaponData.strFileName;

        var strTexture = stWeaponData.GetTextureName(_iTextureId);
        var strMaterial = stWeaponData.GetMaterialName(_iTextureId);

        // Single-bundle weapons take this branch. On a load error they fall back to "w1_0001",
        // without a popup.
        if (!strPart.StartsWith("w2"))
        {
            var strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
            var www = WWWManager.WWW(strPath);

            while (!www.isDone)
            {
                yield return null;
            }

            GameObject preWep = null;

            if (string.IsNullOrEmpty(www.error))
            {
                preWep = WWWManager.AssetbundleLoad(www, strPart, true);
            }
            else
            {
                Debug.Log(www.error);
                if (preWep == null)
                {
                    strPart = string.Format("w1_0001");
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
                    www = WWWManager.WWW(strPath);
                    while (!www.isDone)
                    {
                        yield return null;
                    }
                    preWep = WWWManager.AssetbundleLoad(www, strPart, true);
                }
            }

            if (strMaterial.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone)
                {
                    yield return null;
                }

                if (string.IsNullOrEmpty(www.error))
                {
                    newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
                www = WWWManager.WWW(strPath);
                while (!www.isDone)
                {
                    yield return null;
                }

                if (string.IsNullOrEmpty(www.error))
                {
                    newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
                }
            }

            _goParts = Instantiate(preWep);
            _goParts.name = "parts";

            var goParents = GameObject.Find("ProductionCanvas");
            if (null != goParents)
            {
                _goParts.transform.SetParent(goParents.transform);
            }
            var listRenderer = _goParts.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < listRenderer.Length; ++i)
            {
                if (newTexture != null)
                {
                    listRenderer[i].material.mainTexture = newTexture;
                }

                if (newMaterial != null)
                {
                    listRenderer[i].material = newMaterial;
                }
            }
        }
        else
        {
            // Inserting at index 2 splits a name into its two halves, e.g. "w2_0005" gives
            // "w2l_0005" and "w2r_0005".
            var filename1 = strPart.Insert(2, "l");
            var filename2 = strPart.Insert(2, "r");

            var strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
            var www = WWWManager.WWW(strPath);
            while (!www.isDone)
            {
                yield return null;
            }

            GameObject preWep1 = null;

            if (string.IsNullOrEmpty(www.error))
            {
                preWep1 = WWWManager.AssetbundleLoad(www, filename1, true);
            }
            else
            {
                Debug.Log(www.error);
                if (preWep1 == null)
                {
                    // A missing left half shows a popup with the name and loads "w2l_0002". The
                    // right half below does the same with "w2r_0002".
                    Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), filename1 + " is Not Found", 760, 460, true, Defines.E_POPUP.YES);
                    filename1 = string.Format("w2l_0002");
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
                    www = WWWManager.WWW(strPath);
                    while (!www.isDone)
                    {
                        yield return null;
                    }
                    preWep1 = WWWManager.AssetbundleLoad(www, filename1, true);
                }
            }

            var strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
            var www2 = WWWManager.WWW(strPath2);
            while (!www2.isDone)
            {
                yield return null;
            }

            GameObject preWep2 = null;

            if (string.IsNullOrEmpty(www2.error))
            {
                preWep2 = WWWManager.AssetbundleLoad(www2, filename2, true);
            }
            else
            {
                Debug.Log(www2.error);
                if (preWep2 == null)
                {
                    Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), filename2 + " is Not Found", 760, 460, true, Defines.E_POPUP.YES);
                    filename2 = string.Format("w2r_0002");
                    strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
                    www2 = WWWManager.WWW(strPath2);
                    while (!www2.isDone)
                    {
                        yield return null;
                    }
                    preWep2 = WWWManager.AssetbundleLoad(www2, filename2, true);
                }
            }

            if (strMaterial.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone)
                {
                    yield return null;
                }

                if (string.IsNullOrEmpty(www.error))
                {
                    newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone)
                {
                    yield return null;
                }

                if (string.IsNullOrEmpty(www.error))
                {
                    newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
                }
            }

            // Both halves are created at the origin, and the right one is parented under the left.
            // _goParts is the left half, so it moves, scales and gets destroyed as one object.
            _goParts = Instantiate(preWep1, Vector3.zero, Quaternion.identity) as GameObject;
            var goW2 = Instantiate(preWep2, Vector3.zero, Quaternion.identity) as GameObject;
            _goParts.name = "parts";
            goW2.transform.SetParent(_goParts.transform);

            var goParents = GameObject.Find("ProductionCanvas");
            if (null != goParents)
            {
                _goParts.transform.SetParent(goParents.transform);
            }

            // GetComponentsInChildren includes the right half, so both halves get the texture and
            // material.
            var listRenderer = _goParts.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < listRenderer.Length; ++i)
            {
                if (newTexture != null)
                {
                    listRenderer[i].material.mainTexture = newTexture;
                }

                if (newMaterial != null)
                {
                    listRenderer[i].material = newMaterial;
                }
            }
        }
        yield return new WaitForEndOfFrame();

        // fHeight ends as the largest renderer height, starting from 0. fWorldBoundsMinY keeps the
        // bottom edge of the last renderer visited.
        float fWorldBoundsMinY = 0;
        float fHeight = 0;
        var renderer = _goParts.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderer.Length; ++i)
        {
            var worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);
            fWorldBoundsMinY = worldBounds.min.y;
            Debug.LogGreen(renderer[i].gameObject.name + "  " + worldBounds.size.y + "  " + worldBounds.center.y + "  " + worldBounds.min.y);
            fHeight = Mathf.Max(fHeight, worldBounds.size.y);
        }

        // The sign here is the reverse of CoCreateParts: _fModelMinY is the negative height. E.g.
        // a tallest height of 2 gives -2, and DropRealPartsModel's default case then lands at base
        // y + 30.
        _fModelMinY = -fHeight;
        Debug.LogCyan(fHeight);
        AppUI.SetLocalPosition(_goParts.transform, 0, 1f + -fWorldBoundsMinY, 0);
        AppUI.SetLocalRotation(_goParts.transform, 0f, 0f, 0f);

        AppUI.SetLocalRotation(_goParts.transform, 355, 210, 358);
        if (null != _goParts)
        {
            AppUI.SetLocalScale(_goParts.transform, 30, 30, 30);
            // E.g. a tallest height of 2 gives y = 555 + 120 + 200 = 875, so taller weapons start
            // higher.
            AppUI.SetLocalPosition(_goParts.transform, 0f, 555f + (-_fModelMinY * 60) + 200, 0);
        }

        // Hides the loading spinner once the weapon is placed.
        Loading.HideSpin(false);
        yield return null;
    }

    /// <summary>
    /// Stops every playing sound first, so the shutter sound plays alone.
    /// </summary>
    public void Sound_ShutterDown()
    {
        SoundManager.instance.StopAll();
        SoundManager.instance.Play(67061);
    }

    public void Sound_ShutterUp()
    {
        var iSoundIndex = 0;
        // Integer division picks the base family, e.g. 1500 gives 1 and 2000 gives 2. Other
        // results leave iSoundIndex at 0.
        var iSelectBase = (SDevelop._this._iSelectBase) / 1000;
        switch (iSelectBase)
        {
            case 1:
                // Sound level 3 and any other level map to different entries of each family's
                // sound list.
                if (_iSoundLevel == 3)
                {
                    iSoundIndex = (int)Defines.E_Dev1_Sound.ITEM_SHUTTER_UP_EFFECT3;
                }
                else
                {
                    iSoundIndex = (int)Defines.E_Dev1_Sound.ITEM_SHUTTER_UP_EFFECT4;
                }

                break;
            case 2:
                if (_iSoundLevel == 3)
                {
                    iSoundIndex = (int)Defines.E_Dev2_Sound.ITEM_SHUTTER_UP_EFFECT1;
                }
                else
                {
                    iSoundIndex = (int)Defines.E_Dev2_Sound.ITEM_SHUTTER_UP_EFFECT3;
                }

                break;
        }

        // Plays whichever index was chosen, including 0 when the base matched neither family.
        SoundManager.instance.Play(iSoundIndex);
    }

    public void Sound_CharacterbackAndforth() //이펙트 칠 때 소리 재생
    {
        var iSoundIndex = 0;
        // Same family selection as Sound_ShutterUp. This time the choice also depends on NORMAL
        // versus LUXURY development.
        var iSelectBase = (SDevelop._this._iSelectBase) / 1000;
        switch (iSelectBase)
        {
            // For each family, sound level 3 and other levels each have a NORMAL effect sound and
            // a LUXURY voice line, giving four combinations per family.
            case 1:
                if (_iSoundLevel == 3)
                {
                    if (SDevelop._this._eDevType == SDevelop.E_DEV_TYPE.NORMAL)
                    {
                        iSoundIndex = (int)Defines.E_Dev_Sound.DEV_EFFECT3;
                    }
                    else
                    {
                        iSoundIndex = (int)Defines.E_Dev1_Sound.SE_NANAKA_PARSE7;
                    }
                }
                else
                {
                    if (SDevelop._this._eDevType == SDevelop.E_DEV_TYPE.NORMAL)
                    {
                        iSoundIndex = (int)Defines.E_Dev_Sound.DEV_EFFECT4;
                    }
                    else
                    {
                        iSoundIndex = (int)Defines.E_Dev1_Sound.SE_NANAKA_PARSE9;
                    }
                }

                break;
            case 2:
                if (_iSoundLevel == 3)
                {
                    if (SDevelop._this._eDevType == SDevelop.E_DEV_TYPE.NORMAL)
                    {
                        iSoundIndex = (int)Defines.E_Dev_Sound.DEV2_EFFECT1;
                    }
                    else
                    {
                        iSoundIndex = (int)Defines.E_Dev2_Sound.SE_NANAKA_PARSE11;
                    }
                }
                else
                {
                    if (SDevelop._this._eDevType == SDevelop.E_DEV_TYPE.NORMAL)
                    {
                        iSoundIndex = (int)Defines.E_Dev_Sound.DEV2_EFFECT3;
                    }
                    else
                    {
                        iSoundIndex = (int)Defines.E_Dev2_Sound.SE_NANAKA_PARSE13;
                    }
                }

                break;
        }

        SoundManager.instance.Play(iSoundIndex);
    }

    /// <summary>
    /// Overload that plays a sound id given by the caller, with no family or level logic.
    /// </summary>
    public void Sound_CharacterbackAndforth(int iSoundId) //이펙트 칠 때 소리 재생
    {
        SoundManager.instance.Play(iSoundId);
    }

    public void Sound_PartsDown()
    {
        SoundManager.instance.Play(76215);
    }

    public void Sound_RarityStamp()
    {
        SoundManager.instance.Play(76241);
    }
}
