/*
 * Shows one unit's detail screen: a card illustration, and a scrolling list of the unit's skill,
 * perks, description, base, illustrator and voice actor. PreStart stores the unit from the first
 * parameter, asks the server for the gallery unit flag and starts CoPreStart2. CoPreStart2 fills
 * the card and texts, lays out the list with SetPerk, SetUnitDesc and CorrectionContentsHeight in
 * that order, builds a preview tank and then slides both panels in. Server replies arrive through
 * the Res methods. ResGetGalleryUnitFlag stores _res, which CoPreStart2 waits for outside the
 * gallery and which SetChangeIllust needs in order to switch illustrations. Button handlers cover
 * lock, zoom, illustration change, perk setting, voices, the stats display cycle and leaving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ga;
using Defines;

/// <summary>
/// 유닛 정보 보기 씬
/// </summary>
public class SUnitDetail : NUIBaseScene
{
    /// <summary>
    /// Characters per perk explanation line for SetPerk's line count; a run of this many or more
    /// non-newline characters counts as one wrapped line.
    /// </summary>
    private const int PERK_WORDCOUNT = 27;
    /// <summary>
    /// Characters per description line for SetUnitDesc; reaching exactly this count adds a line and
    /// restarts the count.
    /// </summary>
    private const int EXPLANATION_WORDCOUNT = 19;
    private const int _iTestMarginValue = 50;

    /// <summary>
    /// Set to this instance at the start of PreStart.
    /// </summary>
    public static SUnitDetail _this;

    /// <summary>
    /// Both panels start off to the side, as set in PreStart, and TweenIn moves both to x 0;
    /// _goLeft is also hidden while the perk setting sub scene is open.
    /// </summary>
    public GameObject _goLeft;
    public GameObject _goRight;
    public Image _BG;

    private CardFrameMgr _Card;
    /// <summary>
    /// Unit shown by the scene; taken from PreStart's first parameter and replaced again by
    /// ResUpdateUnitImage.
    /// </summary>
    public STUnitData _stUnit;
    /// <summary>
    /// Preview tank used by the radar chart and the parameter frame; PreStart clears it and the end
    /// of CoPreStart2 fills it, so it is null until that coroutine gets past its wait.
    /// </summary>
    private Tank _tank;
    /// <summary>
    /// Step of the stats display cycle in OnClickDisplay, from 0 to 3, set back to 0 after step 3.
    /// </summary>
    private int _iParameterButtonClickCount = 0;

    public GameObject _goRightFrame;
    public GameObject _goRightVoiceList;
    public BackFrameEx _backframeEx;

    /// <summary>
    /// Prefab assets loaded from Resources in PreStart; OnClickDisplay instantiates copies of them
    /// into _goFrame and _goChart.
    /// </summary>
    private GameObject _goParamFrame;
    private GameObject _goRadarChart;
    /// <summary>
    /// Live instances created by OnClickDisplay and coWaitDestroy, and destroyed when the cycle
    /// moves on.
    /// </summary>
    [HideInInspector] public GameObject _goFrame;
    [HideInInspector] public GameObject _goChart;
    [HideInInspector] public OrganizeParameterFrame _ParamFrame;
    [HideInInspector] public OrganizeRadarChart _RadarChart;
    /// <summary>
    /// Track which view OnClickDisplay currently shows.
    /// </summary>
    [HideInInspector] public bool _IsStatsFrameOn = false;
    [HideInInspector] public bool _IsRadarChartOn = false;

    //illust change
    public Button _btnChangeIllust;

    public Image _imgLock;
    public Text _textLock;
    public Text _textDisplay;

    public OrganizeUnitTopBar _topBar;

    /// <summary>
    /// Gallery unit flag reply kept by ResGetGalleryUnitFlag; CoPreStart2 loops until it is set
    /// outside the gallery, and SetChangeIllust reads it.
    /// </summary>
    private GetGalleryUnitFlagRes _res;
    /// <summary>
    /// Illustration change button sprites, loaded once in PreStart: index 0 and 1 are the two
    /// change states, index 2 the disabled look.
    /// </summary>
    private Sprite[] _asprIllutstButton;

    public int _iTestUnitLv = 0;

    //일러스트 변경 불가 단일 유닛(갤러리)은 보이카페 이벤트와 부대 편성으로 볼 때 항상 진화전 일러스트 보도록 한다.
    private bool _bEvolutionImage = false;

    /// <summary>
    /// Layout bookkeeping for SetPerk: perk box y values by child index, content child positions
    /// recorded by CorrectionContentsHeight at indexes 2 to 6, and the last line count per perk
    /// slot.
    /// </summary>
    private Vector3[] _av3BackUpPerkPos = new Vector3[10];
    private Vector3[] _avBackupAnotherPos = new Vector3[10];
    private int[] _aiPrevLineCounter = new int[10];

    ////////////////////////////////////////////
    // Member Function
    ////////////////////////////////////////////
    public override bool OnPreDestroy()
    {
        // Destroys the whole scene object and returns true.
        Destroy(gameObject);

        return true;
    }

    // 전 씬에서 돌아옴
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        // Coming back from the perk setting sub scene re-shows the panel hidden by
        // OnClickPerkSetting and reloads the UnitDetail/SUnitDetail sub scene with the same
        // _stUnit; any other previous scene name does nothing here.
        base.ReturnStart(strLastScene, aParam);

        // 전 씬
        switch (strLastScene)
        {
            case "SUnitPerkSetting":
                Loading.ShowSpin(false);
                _goLeft.SetActive(true);
                App.sceneManager.ChangeSubScene(this.transform.parent.gameObject, "UnitDetail/SUnitDetail", _stUnit, false);
                break;
        }
    }

    // 씬 생성 직후
    public override void PreStart(object[] aoParam)
    {
        // The instance is stored first, and when the recruit scene is present the scene's own
        // background is set before the base PreStart runs.
        _this = this;

        // 부대 편성에서 호출일 경우.
        if (null != SUnitRecruit._this)
            AppUI.SetBG(name, _BG.gameObject);

        base.PreStart(aoParam);

        // Sprites load only while the array is still null, so a repeated PreStart on the same
        // instance reuses them.
        if (null == _asprIllutstButton)
        {
            _asprIllutstButton = new Sprite[3];
            _asprIllutstButton[0] = AppUI.LoadSprite("img/adjutant/icon_illustchange_A");
            _asprIllutstButton[1] = AppUI.LoadSprite("img/adjutant/icon_illustchange_B");
            _asprIllutstButton[2] = AppUI.LoadSprite("img/adjutant/icon_illustchange_off");
        }
        // With a unit parameter, the unit is stored and the gallery flag is requested; outside the
        // gallery, CoPreStart2 waits until ResGetGalleryUnitFlag stores _res.
        if (null != aoParam && 0 < aoParam.Length)
        {
            _stUnit = (STUnitData)aoParam[0];

            //진화 구역 정보를 가져오는 부분을 여기 넣는다.
            //부대 편성 씬에서 부대원 상세보기로 진입했을 때
            ProtoHandler._this.ReqGetGalleryUnitFlag(_stUnit.iId);
        }

        // Off-screen start points for the slide-in done by TweenIn.
        _goLeft.transform.localPosition = new Vector3(-250, 0, 0);
        _goRight.transform.localPosition = new Vector3(940, 0, 0);

        // Clearing _tank makes CoPreStart2 build the preview tank again on every PreStart.
        _tank = null;

        // Resources.Load gives the prefab asset itself, so these components belong to the asset
        // until OnClickDisplay replaces them with those of instantiated copies.
        _goParamFrame = Resources.Load("Prefab/Scene/SOrganize/OrganizeParameterFrame") as GameObject;
        _goRadarChart = Resources.Load("Prefab/Scene/SOrganize/OrganizeRadarChart") as GameObject;
        _ParamFrame = _goParamFrame.GetComponent<OrganizeParameterFrame>();
        _RadarChart = _goRadarChart.GetComponent<OrganizeRadarChart>();
        // Outside the gallery, the voice actor button makes no tap sound; OnClickButton plays the
        // unit's voice there instead.
        if (null == SGallery._this)
        {
            ButtonSound btnButton = GameObject.Find("voiceactor/Image").GetComponent<ButtonSound>();
            btnButton._eSound = SoundOutputManager.E_SOUND.NONE;
        }

        // The lock icon is hidden in the gallery and friend views, and stays visible but not
        // clickable from the personality scene.
        if (null != SGallery._this || null != SFriendDetail._this)
        {
            _imgLock.gameObject.SetActive(false);
        }

        if (null != SPersonality._this)
        {
            _imgLock.gameObject.GetComponent<Button>().interactable = false;
        }
		
		
		// Parks the voice list at y -600, the start point of the slide in OnClickButton.
		AppUI.SetLocalPosition( _goRightVoiceList.transform, AppUI.INVALID_SETVAL, -600);

        // The rest of setup runs as a coroutine because it waits on frames, on the server reply
        // and on the preview tank.
        StartCoroutine(CoPreStart2(aoParam));
    }

    /// <summary>
    /// Fills the screen in a fixed order: texts and card, then the wait for _res outside the
    /// gallery, the skill box, the perk and description layout, the content height correction, the
    /// credits, the preview tank and the slide-in. aoParam[0] must be the unit; aoParam[1], when
    /// present, is a bool asking for the scene's own background.
    /// </summary>
    IEnumerator CoPreStart2(object[] aoParam)
    {
        AppUI.SetText(_textLock, TextManager.Get(25011, TextManager.E_TYPE.TEXT));
        AppUI.SetText(_textDisplay, TextManager.Get(2104, TextManager.E_TYPE.TEXT));

        _stUnit = (STUnitData)aoParam[0];

        if (1 < aoParam.Length) // 1번째 인수의 경우 BG유무 체크
        {
            bool bBG = (bool)aoParam[1];
            if (bBG)
            {
                Debug.Log("자체 BG");
                // 유닛 도감씬에서 진입하거나 부대편성 씬에서 부대 클릭 시 실행
                AppUI.SetBG(name, _BG.gameObject);
            }
        }

        GameObject goPrefab = Resources.Load("Prefab/Scene/SOrganize/CardFrame") as GameObject;
        // The card frame prefab is instantiated under the cardframe slot of the right panel.
        GameObject goSlot = _goRight.transform.FindChild("unitframe/cardframe").gameObject;

        SetImageLock(_stUnit.bLock);

        _Card = CardFrameMgr.IntantiatePrefab(goPrefab, goSlot);

        _topBar.Init(E_UNIT_TYPE.NONE);

        // Own units set the top bar from their serial number, falling back to iId when the serial
        // is zero or negative; gallery, recruit and friend views pass iUnitId and iLevel instead.
        if (null == SGallery._this && null == SUnitRecruit._this && null == SFriendDetail._this)
        {
            long lUnitSn = 0;
            if (_stUnit.lUnitSn <= 0)
            {
                lUnitSn = _stUnit.iId;
            }
            else
            {
                lUnitSn = _stUnit.lUnitSn;
            }
            _topBar.__Set(lUnitSn, E_UNIT_TYPE.NONE);
        }
        else
        {
            _topBar.__Set(_stUnit.iUnitId, E_UNIT_TYPE.NONE, false, _stUnit.iLevel);
        }
        // Waits to the end of the frame before the card is sized and filled.
        yield return new WaitForEndOfFrame();

        //스킬 설명문 글자가 너무 길어서 칸에 다 안나오는 문제 수정.
        Vector3 vec3Size = new Vector3(0.96f, 0.96f, 1f);
        Vector3 vec3Pos = new Vector3(0, -1f, 0);
        _Card.SetCardFrameSize(vec3Size);
        _Card.SetCardFramePosition(vec3Pos);


        _Card.SetCard(_stUnit, _stUnit.eRarity, false, false, 0.2f);

        // Outside the gallery, this loop holds the coroutine until ResGetGalleryUnitFlag has
        // stored _res; without a reply it stays here. When the flag is set, the button shows
        // sprite 1 and _bEvolutionImage starts true, so the first SetChangeIllust call flips it to
        // false.
        if(null == SGallery._this)
        {
            while (_res == null)
            {
                yield return new WaitForEndOfFrame();
            }

            if (_res.EvolutionUnitFlag)
            {
                AppUI.SetImage(_btnChangeIllust.image, _asprIllutstButton[1]);

                _bEvolutionImage = true;
            }
        }

        Transform trContent = _goRightFrame.transform.FindChild("list/content");
        Transform trSkillLetterBox = trContent.FindChild("skill/leterbox1");
        Transform trPerk = trContent.FindChild("abillity");
        Transform trBase = trContent.FindChild("base");
        Transform trIllustrAtor = trContent.FindChild("illustrator");
        Transform trVoiceActor = trContent.FindChild("voiceactor");

        Text txtSkillName1 = trSkillLetterBox.transform.FindChild("name").GetComponent<Text>();
        Text txtSkillExplanation1 = trSkillLetterBox.transform.FindChild("explanation").GetComponent<Text>();
        Text txtSkillCost1 = trSkillLetterBox.transform.FindChild("cost1/cost").GetComponent<Text>();

        //스킬 레벨 표시
        Image imgSkillLv = trSkillLetterBox.transform.Find("imgSkillLv").GetComponent<Image>();

        // Skill levels 0, 1 and 2 pick the matching aiSkillID entry; any other level leaves
        // iSkillId at 0.
        int iSkillLevel = _stUnit.GetSkillLevel();
        int iSkillId = 0;
        string strLang = App.language.GetLowerText();

        switch (iSkillLevel)
        {
            case 0:
                iSkillId = _stUnit.aiSkillID[0];
                break;
            case 1:
                iSkillId = _stUnit.aiSkillID[1];
                break;
            case 2:
                iSkillId = _stUnit.aiSkillID[2];
                break;
        }

        // The level icon is chosen by the 1-based level and the lowercase language text, so level
        // 1 gives img/icon_SLv02_, then the language text, then .png.
        string path = string.Format("img/icon_SLv0{0}_{1}.png", iSkillLevel+1, strLang);
        AppUI.SetImageByLocal(imgSkillLv.gameObject, path);

        SkillGroupData.Param stSkill = SkillManager.instance.GetSkillGroupData(iSkillId);

        // Without skill group data, the name, cost and explanation keep whatever the prefab holds.
        if (null != stSkill)
        {
            AppUI.SetText(txtSkillName1, TextManager.GetUnitSkillText(iSkillId).strFullName);
            AppUI.SetText(txtSkillCost1, stSkill.iCost.ToString());

            string strDesc = string.Empty;

            string strSkill1Explain = _stUnit.GetSkillName(iSkillId, ref strDesc, true);

            txtSkillExplanation1.alignment = TextAnchor.UpperLeft;
            AppUI.SetTextColor(txtSkillExplanation1, Color.white);
            AppUI.SetText(txtSkillExplanation1, strSkill1Explain);

            // Estimates wrapped lines from length alone, counting newlines as ordinary characters:
            // every 26 characters add a line and restart the count, so a 110-character text counts
            // 4 lines.
            char[] aPerk = strSkill1Explain.ToCharArray(0, strSkill1Explain.Length);

            int iLength = aPerk.Length;

            int iLineCounter = 0;
            int iWordCounter = 0;
            for (int i = 0; i < iLength; ++i)
            {
                iWordCounter++;
                if (iWordCounter >= 26)
                {
                    iLineCounter++;
                    iWordCounter = 0;
                }
            }

            // Past 3 lines, every content child except skill moves down by 25 per extra line (4
            // lines give 25). Within the same loop, the explanation box grows by that amount once
            // for each such child.
            if (3 < iLineCounter) // AP-5 (20180604) - 보정
            {
                int iContentsCnt = trContent.childCount;
                for (int i = 0; i < iContentsCnt; ++i)
                {
                    Transform trChild = trContent.GetChild(i);
                    if (trChild.name == "skill")
                        continue;

                    Vector3 vec3ChildPos = trChild.localPosition;
                    float fY = vec3ChildPos.y - (25 * (iLineCounter - 3));
                    AppUI.SetLocalPosition(trChild, AppUI.INVALID_SETVAL, fY);

                    fY = txtSkillExplanation1.GetComponent<RectTransform>().sizeDelta.y + (25 * (iLineCounter - 3));
                    AppUI.SetSizeDelta(txtSkillExplanation1.GetComponent<RectTransform>(), AppUI.INVALID_SETVAL, fY);

                }
            }
        }

        Text txtSkillTitle = trContent.FindChild("skill/Text").GetComponent<Text>();
        Text txtPerkTitle = trContent.FindChild("abillity/Text").GetComponent<Text>();
        Text txtExplanationTitle = trContent.FindChild("feature/Text").GetComponent<Text>();

        Text txtPerk_title1 = trPerk.FindChild("leterbox1/skill").GetComponent<Text>();
        Text txtPerk_title2 = trPerk.FindChild("leterbox2/skill").GetComponent<Text>();
        Text txtPerk_title3 = trPerk.FindChild("leterbox3/skill").GetComponent<Text>();

        AppUI.SetText(txtSkillTitle, TextManager.Get(25000, TextManager.E_TYPE.TEXT));
        AppUI.SetText(txtPerkTitle, TextManager.Get(25001, TextManager.E_TYPE.TEXT));
        AppUI.SetText(txtExplanationTitle, TextManager.Get(25002, TextManager.E_TYPE.TEXT));

        // The three perk headers share one text, with the slot number 1, 2 or 3 appended.
        string strSkillTitle = TextManager.Get(25003, TextManager.E_TYPE.TEXT).strText;
        AppUI.SetText(txtPerk_title1, strSkillTitle+"1");
        AppUI.SetText(txtPerk_title2, strSkillTitle+"2");
        AppUI.SetText(txtPerk_title3, strSkillTitle+"3");

        // Order matters: SetPerk and SetUnitDesc push later content children down first, then
        // CorrectionContentsHeight measures the first and last child to size the content and
        // record positions.
        SetPerk(true);
        ///////////// Perk Setting /////////////////

        RectTransform rtConent = trContent.GetComponent<RectTransform>();

        SetUnitDesc();

        CorrectionContentsHeight(rtConent, trContent);

        Text txtBase = trBase.GetComponent<Text>();
        Text txtBaseText = trBase.FindChild("textBase").GetComponent<Text>();
        Text txtIllustrator = trIllustrAtor.GetComponent<Text>();
        Text txtIllustratorName = trIllustrAtor.FindChild("Text").GetComponent<Text>();
        Text txtVoiceActor = trVoiceActor.GetComponent<Text>();
        Text txtActorName = trVoiceActor.FindChild("name").GetComponent<Text>();
        Text txtActorId = trVoiceActor.FindChild("Image/id").GetComponent<Text>();

        // The base name text id is the affiliation times 1000, so affiliation 3 reads BASEMENT
        // text 3000.
        TextManager.Data stText = TextManager.Get(_stUnit.iAffiliation * 1000, TextManager.E_TYPE.BASEMENT);
        AppUI.SetText(txtBaseText, stText.strText);

        AppUI.SetText(txtBase, TextManager.Get(25006, TextManager.E_TYPE.TEXT));
        AppUI.SetText(txtIllustrator, TextManager.Get(25004, TextManager.E_TYPE.TEXT));
        AppUI.SetText(txtVoiceActor, TextManager.Get(25005, TextManager.E_TYPE.TEXT));
        AppUI.SetText(txtActorName, TextManager.Get(_stUnit.iVoiceActorId, TextManager.E_TYPE.ARTIST_ACTOR_NAME).strText);

        //보이스 스튜디오로 진입했을 때는 ID 대신 일본어 이름을 쓰고 갤러리에선 ID를 쓴다고 함
        if (SGallery._this)
        {
            // The gallery shows text 25012 under the actor name; other entry points show text
            // 25008.
            AppUI.SetText(txtActorId, TextManager.Get(25012, TextManager.E_TYPE.TEXT));
        }
        else
        {
            AppUI.SetText(txtActorId, TextManager.Get(25008, TextManager.E_TYPE.TEXT));
        }

        AppUI.SetText(txtIllustratorName, TextManager.Get(_stUnit.iArtistId, TextManager.E_TYPE.ARTIST_ACTOR_NAME).strText);

        // _tank is null here after PreStart. The code waits until the preview tank has its skill
        // perk, then loads parts and this unit as commander, stores the tank and rebuilds
        // capacity.
        if (null == _tank)
        {
            PreviewTank previewTank = GameObject.Find("PreviewTank").GetComponent<PreviewTank>();
            Tank virtualTank = previewTank.GetPreviewTank();
            while (virtualTank.GetSkillPerk() == null)
            {
                yield return new WaitForEndOfFrame();
            }
            virtualTank.ChangeAll(1, 2, 3, 0, 0, 0); // preview에서 탱크 삭제시 rebuild capacity 발생
            virtualTank.ChangeUnitCommanderForViewer(_stUnit,true);
            _tank = virtualTank;
            previewTank.RebuildPreviewCapa();
        }

        // 20141209-01 Hook move in.
        TweenIn();

        SoundManager.instance.Play(76197);

        yield return null;
    }

    /// <summary>
    /// Writes the unit description and makes room for it: it counts lines, stretches the text box
    /// and pushes every content child after feature down.
    /// </summary>
    private void SetUnitDesc()
    {
        Transform trContent = _goRightFrame.transform.FindChild("list/content");
        Transform trExplanation = trContent.FindChild("feature");
        string strExplanation = _stUnit.GetDesc();
        Text txtExplanation = trExplanation.FindChild("leterbox1/explanation").GetComponent<Text>();
        AppUI.SetText(txtExplanation, strExplanation);

        float fDeltaY = 0;
        int iExplanationWordCounter = 0;

        // Each newline adds a line and restarts the count; otherwise, reaching exactly 19
        // characters adds one. Null or empty text counts no lines.
        if (!string.IsNullOrEmpty(strExplanation))
        {
            char[] aExplanation = strExplanation.ToCharArray(0, strExplanation.Length);

            for (int i = 0; i < aExplanation.Length; ++i)
            {
                if (aExplanation[i] == '\n')
                {
                    fDeltaY++;
                    iExplanationWordCounter = 0;
                }
                else
                {
                    iExplanationWordCounter++;
                    if (iExplanationWordCounter == EXPLANATION_WORDCOUNT)
                    {
                        iExplanationWordCounter = 0;
                        fDeltaY++;
                    }
                }
            }
        }
        
        // One is added for the first line, so a 40-character text with no newline counts 2 and
        // gives a total of 3, which triples the box height.
        float fTotalDeltaY = (fDeltaY + 1f);

        Vector2 v2Size = txtExplanation.rectTransform.sizeDelta;      // 설명문의 크기
        v2Size.y *= fTotalDeltaY;	                            // 라인수 만큼 곱해줌
        txtExplanation.rectTransform.sizeDelta = v2Size;		// 조절한 크기 넣어줌

        // Children after feature in sibling order move down by (fontSize + lineSpacing) times the
        // total; for example, a total of 3 at size 20 with spacing 1 moves them by 63.
        int iContentsCnt = trContent.childCount;
        bool bCheck = false;

        for (int i = 0; i < iContentsCnt; ++i)
        {
            Transform trContentChild = trContent.GetChild(i);

            if(bCheck)
            {
                Vector3 vec3Pos = trContentChild.localPosition;
                vec3Pos.y -= (txtExplanation.fontSize + txtExplanation.lineSpacing) * fTotalDeltaY;
                trContentChild.localPosition = vec3Pos;
            }

            if(trContentChild == trExplanation)
                bCheck = true;
        }
    }

    /// <summary>
    /// Fills the three perk slots and shifts boxes below long explanations. With bFirstActive true,
    /// shifts start from the current positions; with false, they start from the stored backups and
    /// move by the change from the line count stored for that slot.
    /// </summary>
    private void SetPerk(bool bFirstActive)
    {
        Transform trContent = _goRightFrame.transform.FindChild("list/content");
        Transform trAbility = trContent.FindChild("abillity");

        Vector3[] av3BackAnotherPos = new Vector3[10];
        int iDropCounter = 0;
        for (int i = 0; i < 3; ++i)
        {
            // Each slot's perk setting button gets text 1014; in friend detail the button is
            // hidden.
            Text txtPerkSetting = trAbility.FindChild($"leterbox{i + 1}/btnPerkSetting/Text").GetComponent<Text>();
            AppUI.SetText(txtPerkSetting, TextManager.Get(1014, TextManager.E_TYPE.TEXT));
            if(null != SFriendDetail._this)
                txtPerkSetting.transform.parent.gameObject.SetActive(false);

            // A perk id of 0 or less leaves the slot's name and explanation empty and moves
            // nothing.
            if (0 < _stUnit.aiPerkId[i])
            {
                iDropCounter++;
                string strPerkDesc = string.Empty;

                Text txtPerkName = trAbility.FindChild($"leterbox{i + 1}/name").GetComponent<Text>();
                string strPerkName1 =_stUnit.GetSkillName(_stUnit.aiPerkId[i], ref strPerkDesc, false);
                AppUI.SetText(txtPerkName, strPerkName1);

                Text txtPerkExplanation = trAbility.FindChild($"leterbox{i + 1}/explanation").GetComponent<Text>();

                string strPerkExplanation = _stUnit.GetSkillName(_stUnit.aiPerkId[i], ref strPerkDesc, true);
                if (strPerkExplanation != null)
                {
                    AppUI.SetText(txtPerkExplanation, strPerkExplanation);

                    int iLineCounter = 0;
                    int iPerkWordCounter = 0;

                    char[] aPerk = strPerkExplanation.ToCharArray(0, strPerkExplanation.Length);

                    // Same counting as SetUnitDesc except that the count wraps at 27 or more; a
                    // 60-character text without newlines counts 2 lines.
                    for (int j = 0; j < aPerk.Length; ++j)
                    {
                        if (aPerk[j] == '\n')
                        {
                            iLineCounter++;
                            iPerkWordCounter = 0;
                        }
                        else
                        {
                            iPerkWordCounter++;
                            if (iPerkWordCounter >= PERK_WORDCOUNT)
                            {
                                iLineCounter++;
                                iPerkWordCounter = 0;
                            }
                        }
                    }

                    // Every ability child with an index above i + 1 moves down by (lines + 1)
                    // times (fontSize + lineSpacing); this relies on leterbox k being child k of
                    // the ability node.
                    int iChildCnt = trAbility.childCount;
                    for (int j = 1; j < iChildCnt; ++j)
                    {
                        if (j != i + 1 && j > i + 1)
                        {
                            RectTransform rtChildTrAbility = trAbility.GetChild(j).GetComponent<RectTransform>();
                            Vector3 vec3SettingPos = Vector3.zero;
                            if (bFirstActive)
                            {
                                vec3SettingPos = rtChildTrAbility.anchoredPosition;
                                // The three backup y values are reset to these fixed numbers on
                                // every first-time pass.
                                _av3BackUpPerkPos[1].y = -54;
                                _av3BackUpPerkPos[2].y = -108;
                                _av3BackUpPerkPos[3].y = -163;
                                vec3SettingPos.y -= (iLineCounter + 1) * (txtPerkExplanation.fontSize + txtPerkExplanation.lineSpacing);
                            }
                            else
                            {
                                vec3SettingPos = _av3BackUpPerkPos[j];
                                if (av3BackAnotherPos[j].y != 0)
                                {
                                    vec3SettingPos = av3BackAnotherPos[j];
                                }
                                vec3SettingPos.y -= (iLineCounter + 1) * (txtPerkExplanation.fontSize + txtPerkExplanation.lineSpacing);
                                av3BackAnotherPos[j].y = vec3SettingPos.y;
                            }

                            // Keeps this slot's line count for the bFirstActive false path.
                            _aiPrevLineCounter[i] = iLineCounter;
                            rtChildTrAbility.anchoredPosition = vec3SettingPos;
                        }
                    }

                    // Next, every content child after the ability node moves down the same way, so
                    // the sections below follow the grown perk list.
                    int iContentsCnt = trContent.childCount;
                    bool bCheck = false;
                    RectTransform rtChild = trAbility.GetChild(i + 1).GetComponent<RectTransform>();
                    for (int j = 0; j < iContentsCnt; ++j)
                    {
                        RectTransform rt = trContent.GetChild(j).GetComponent<RectTransform>();

                        if (bFirstActive)
                        {
                            if (bCheck)
                            {
                                Vector3 vec3Pos = rt.anchoredPosition;
                                vec3Pos.y -= (iLineCounter + 1) * (txtPerkExplanation.fontSize + txtPerkExplanation.lineSpacing);
                                rt.anchoredPosition = vec3Pos;
                            }

                            if (rt == rtChild.parent)
                                bCheck = true;
                        }
                        else
                        {
                            // With bFirstActive false, the child is placed at its position stored
                            // by CorrectionContentsHeight, then moved down or up by the change in
                            // lines since the stored count.
                            if (bCheck)
                            {
                                Vector3 vec3Pos = _avBackupAnotherPos[j];
                                if(iLineCounter > _aiPrevLineCounter[i])
                                {
                                    vec3Pos.y -= (iLineCounter - _aiPrevLineCounter[i]) * (txtPerkExplanation.fontSize + txtPerkExplanation.lineSpacing);
                                }
                                else if(iLineCounter < _aiPrevLineCounter[i])
                                {
                                    vec3Pos.y += (_aiPrevLineCounter[i] - iLineCounter) * (txtPerkExplanation.fontSize + txtPerkExplanation.lineSpacing);
                                }
                                rt.anchoredPosition = vec3Pos;
                            }

                            if (rt == rtChild.parent)
                                bCheck = true;
                        }

                    }
                }
            }
            else
            {
                Text txtPerkName = trAbility.FindChild($"leterbox{i + 1}/name").GetComponent<Text>();
                AppUI.SetText(txtPerkName, string.Empty);

                Text txtPerkExplanation = trAbility.FindChild($"leterbox{i + 1}/explanation").GetComponent<Text>();

                AppUI.SetText(txtPerkExplanation, string.Empty);
            }
        }
    }

    /// <summary>
    /// Resizes the content to span its children and moves the children up. Example: first child at
    /// y -20 and last at -900 give -980 after the 80 margin, a difference of -960 and a height of
    /// -1060. The content's y moves by -1060, the margin is 1060 / 54, about 19.6, the first child
    /// goes to about 1040.4, and every other child moves up by 1040.
    /// </summary>
    private void CorrectionContentsHeight(RectTransform rt, Transform tr)
    {
        //! 역할 : 컨텐츠의 y축 크기를 갱신 시키고 이에 따라 y축을 맞추어 준다.
        float fFirstPosY = 0;
        float fLastPosY = 0;

        // With a single child, only the first position is read and the last stays 0.
        int iChildCnt = rt.childCount;
        for (int i = 0; i < iChildCnt; ++i)
        {
            RectTransform temp = rt.GetChild(i).GetComponent<RectTransform>();

            if (i == 0)
            {
                fFirstPosY = temp.anchoredPosition.y;
            }
            else if (i == iChildCnt - 1)
            {
                float fMargin = 80;
                float fPosY = temp.anchoredPosition.y;
                fLastPosY = fPosY - fMargin;
            }
        }

        float fdiffHeight = fLastPosY - fFirstPosY;
        // 기존 높이에서 차치 한 만큼 빼준다.
        fdiffHeight -= 100;

        // 컨텐츠 크기 조정
        Vector2 size = rt.sizeDelta;
        size.y = fdiffHeight;
        rt.sizeDelta = size;

        // 새로 조정된 위치에서 얼만큼 올라갔는지 확인 후 위치를 조정
        Vector3 vPos = rt.anchoredPosition;
        // The anchored y moves by the new height, so a negative height moves the content down.
        vPos.y = rt.sizeDelta.y + rt.anchoredPosition.y;
        rt.anchoredPosition = vPos;

        // 자식들의 위치를 조정한다.
        int iCntChild = rt.childCount;
        float fFirstChildPosY = 0;
        float fGapPosY = 0;

        for (int i = 0; i < iCntChild; ++i)
        {
            RectTransform temp = rt.GetChild(i).GetComponent<RectTransform>();

            // The margin is recomputed from the new height on each pass.
            float fMargin = Mathf.Abs(rt.sizeDelta.y / 54);

            // 첫번째꺼 만큼의 상 하단 여백을 만들고, 그만큼 y축에 추가 해준다.
            if (i == 0)
            {
                fFirstChildPosY = temp.anchoredPosition.y;
                Vector3 tempVec = temp.anchoredPosition;
                tempVec.y = Mathf.Abs(rt.sizeDelta.y) - fMargin;
                temp.anchoredPosition = tempVec;

                fGapPosY = Mathf.Abs(temp.anchoredPosition.y) - Mathf.Abs(fFirstChildPosY);
            }
            // 아니라면 fFirstChildPosY 만큼 이동 시킨 fGapPosY 만큼 이동시킨다.
            else
            {
                Vector3 tempVec = temp.anchoredPosition;
                tempVec.y += fGapPosY + fMargin;
                temp.anchoredPosition = tempVec;
            }

            // Positions after the move are stored in _avBackupAnotherPos by child name at indexes
            // 2 to 6, which SetPerk reads back by content child index.
            switch (temp.name)
            {
                case "feature":
                    _avBackupAnotherPos[2] = temp.anchoredPosition;
                    break;
                case "lines":
                    _avBackupAnotherPos[3] = temp.anchoredPosition;
                    break;

                case "base":
                    _avBackupAnotherPos[4] = temp.anchoredPosition;
                    break;

                case "illustrator":
                    _avBackupAnotherPos[5] = temp.anchoredPosition;
                    break;

                case "voiceactor":
                    _avBackupAnotherPos[6] = temp.anchoredPosition;
                    break;
            }
        }
    }

    //! 트윈 인 시작
    private void TweenIn()
    {
        // The right panel starts TWEEN_DELAY later, and on completion iTween calls OnCompleteIn on
        // this object by name, so that method must keep its name.
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME));
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay",
            TWEEN_DELAY, "oncompletetarget", gameObject, "oncomplete", "OnCompleteIn"));
    }

    //! 트윈 인 완료
    private void OnCompleteIn()
    {
        //! 프롤로그 1.5 유닛 클릭 튜토리얼 reqtutorialseq() 만큼 진행시키기.
        if (TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S6_UNIT_DETAIL_PREFAB))
            TutorialManager.ReqTutorialSeqPlay(E_TUTORIAL_SEQ.S6_UNIT_DETAIL_PREFAB);
        else
            Loading.HideSpin(false);
    }

    // 20160120
    public void SetChangeIllust(int iUnitId)
    {
        // Switches between two illustrations and updates the button sprite; this reads _res, so it
        // needs ResGetGalleryUnitFlag to have run. With the flag off, iIllustId stays iImgId and
        // sprite 0 is shown.
        _btnChangeIllust.interactable = true;
        STUnitData cloneUnit = _stUnit;

        cloneUnit.bEvolutionFlag = true;

        int iBtnImage = 0;
        int iIllustId = cloneUnit.iImgId;

        // Each call flips _bEvolutionImage; true selects sprite 1.
        _bEvolutionImage = !_bEvolutionImage;

        //기존 진화 일러스트 있는지 확인.
        int rarity = (int)cloneUnit.eRarity % 10;
        // rarity is eRarity mod 10, so a value of 13 gives 3 and the base entry is iId - 3. If
        // this unit's image differs from the base entry's, the off state uses
        // iPrevEvolutionImageId when it is positive. If the images match, the on state shows the
        // image of entry iId + 2.
        if (_res.EvolutionUnitFlag)
        {
            UnitByteData.Param rarityUnitData = TeamDatabase.GetUnit(cloneUnit.iId - rarity);
            int iMinRarityIllustId = rarityUnitData.iImgId;
            //img안친 유닛 id+2가 arrange 안친 유닛 id+1 일러스트와 동일하면 진화 일러스트이다.(complete_flag을 쓸 수 없다.)
            if (iIllustId != iMinRarityIllustId)
            {
                //진화 일러 변경으로 그림 바뀌기
                if (_bEvolutionImage)
                {
                    iBtnImage = 1;
                }
                else
                {
                    iBtnImage = 0;
                    if (0 < cloneUnit.iPrevEvolutionImageId)
                        iIllustId = cloneUnit.iPrevEvolutionImageId;
                }
            }
            else
            {
                //강화 일러 변경으로 그림 바뀌기
                if (_bEvolutionImage)
                {
                    //강화 일러
                    iBtnImage = 1;
                    rarity = 2;
                    UnitByteData.Param rarityUnitData1 = TeamDatabase.GetUnit(cloneUnit.iId + rarity);

                    iIllustId = rarityUnitData1.iImgId;
                }
                else
                {
                    iBtnImage = 0;
                    if (0 < cloneUnit.iPrevEvolutionImageId)
                        iIllustId = cloneUnit.iPrevEvolutionImageId;
                }
            }
        }

        _Card.ChangeCard(iIllustId);
        AppUI.SetImage(_btnChangeIllust.image, _asprIllutstButton[iBtnImage]);
    }

    // 확대버튼 이벤트 처리
    public void OnClickZoomIn()
    {
        _Card.ZoomIn();
    }

    // 일러스트 슬라이딩 버튼 이벤트 처리
    public void OnClickChangeIllust()
    {
        SetChangeIllust(_stUnit.iId);
    }

    // 나가기 버튼 이벤트 처리
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        // 교감 확인 씬에서 닫기버튼 누르면 
        if (null != SPersonality._this)
        {
            // From the personality scene, the shared party and team lists are emptied before
            // BackScene2.
            SharedData.listMyParty.Clear();
            SharedData.listMyTeam.Clear();
            App.sceneManager.BackScene2(bHardwareBackButton);
        }
        else
        {
            // Routes other than the personality scene play the back sound, show the spinner, and
            // then either go back with the unit or, when the gacha scene exists, tween that scene
            // in instead.
            SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);

            Loading.ShowSpin(false);

            if (null == gacha_scene._this)
                App.sceneManager.BackScene(_stUnit);
            else
                gacha_scene._this.TweenIn();
        }
    }

    public void OnClickPerkSetting(RectTransform rt)
    {
        Debug.LogYellow(rt.name);

        string strName = rt.name;

        // The slot comes from the last character of the clicked object's name, so leterbox2 gives
        // 2 and the sub scene gets the zero-based 1; a non-digit ending makes int.Parse throw.
        string strNum = strName.Substring(strName.Length - 1);

        int iSlotValue = int.Parse(strNum);

        App.sceneManager.AddSubScene(gameObject, "UnitDetail/SUnitPerkSetting", true, false, _stUnit, iSlotValue - 1);

        // ReturnStart shows _goLeft again when the perk sub scene returns.
        _goLeft.SetActive(false);
    }

    // 잠금 버튼 클릭 이벤트 처리
    public void OnClickLock()
    {
        // The spinner shown here is hidden by ResUnitLock after the request, or at once when the
        // unit cannot be locked.
        Loading.ShowSpin(false);

        if (!_stUnit.bUnableToUnlock)
        {
            // Requests the opposite of the current lock state for this serial.
            ProtoHandler._this.ReqUnitLock(_stUnit.lUnitSn, !_stUnit.bLock);
        }
        else
        {
            //잠길 수 없는 상태입니다.
            AppUI.Toast(TextManager.Get(13047, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
            Loading.HideSpin(false);
        }
    }

    // 성우 버튼 클릭 이벤트 처리
    public void OnClickButton()
    {

        // In the gallery, debug mode skips the server and feeds a built reply to
        // ResGetGalleryUnitFlag. Otherwise the voice list slides from y -600 to 0 in 0.5 seconds,
        // and OnCompleteVoiceList hides the spinner.
        if (null != SGallery._this)
        {
            if (STitle._bDebugMode)
            {
                GetGalleryUnitFlagRes res = new GetGalleryUnitFlagRes();
                res.AikataUnitFlag = true;

                ResGetGalleryUnitFlag(res);
            }
            else
            {
                Loading.ShowSpin(false);

                _goRightVoiceList.SetActive(true);
				AppUI.SetLocalPosition( _goRightVoiceList.transform, AppUI.INVALID_SETVAL, -600);
                iTween.MoveTo(_goRightVoiceList, iTween.Hash("y", 0, "easeType", iTween.EaseType.easeInQuart,
                            "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnCompleteVoiceList"));


                // The stored reply, if any, is handed to the voice list.
                if (_res != null)
                {
                    _goRightVoiceList.GetComponent<UnitDetailVoiceList>().ResGetGalleryUnitFlag(_res);
                }
            }
        }
        else
        {
            //보이스 스튜디오
            SoundOutputManager.PlayVoice(_stUnit.iId, SoundData.ADJUTANT.GACHA);
        }
    }

    private void OnCompleteVoiceList()
    {
        Loading.HideSpin(false);
    }

    // Parameter Button Click Event
    public void OnClickDisplay()
    {
        // Each click plays the button animation and advances a four-step cycle: 0 shows the radar
        // chart, 1 the parameter frame for the tank, 2 a parameter frame with no tank built once
        // the old one is gone, and 3 shows nothing and resets the count to 0.
        GameObject goButton = _goLeft.transform.FindChild("btnDisplay").gameObject;
        Image img = goButton.GetComponent<Image>();
        LeafBookShelf book = goButton.GetComponent<LeafBookShelf>();
        book.InitBookShelf(img, 4, "btn_view_ani1", "organize");
        book.Play(0.12f, TWEEN_DELAY);

        switch (_iParameterButtonClickCount)
        {
            case 0:
                E_RADAR_CATEGORY eCategory = E_RADAR_CATEGORY.UNITS_MANAGER; // RADAR_CATEGORY Settings
                _IsRadarChartOn = true;

                // Leftovers from an earlier cycle are destroyed before the chart is made.
                if (null != _goFrame) Destroy(_goFrame); //! 일단 스트랙을 그다음버튼 누르기전에 Destroy시킨다위함.
                if (null != _goChart) Destroy(_goChart);

                _goChart = OrganizeRadarChart.InstantiatePrefab(_goRadarChart, gameObject);
                _RadarChart = _goChart.GetComponent<OrganizeRadarChart>();
                _RadarChart.InitRadar(eCategory, _tank);
                if (null != SOrganizeUnit._this)
                    SOrganizeUnit._this.TweenScaleToCardFrame(false);
                break;

            case 1:
                Destroy(_goChart);
                _IsRadarChartOn = false;

                _IsStatsFrameOn = true;

                _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, gameObject);
                _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
                _ParamFrame.InitParameterFrame(_tank, E_PARTS_PURPOSE.INFORMATION);
                if (null != SOrganizeUnit._this)
                    SOrganizeUnit._this.TweenScaleToCardFrame(true);
                break;

            case 2:
                Destroy(_goFrame);
                // Destroy takes effect at the end of the frame; coWaitDestroy polls until Unity
                // reports the object as null before it builds the next frame.
                StartCoroutine(coWaitDestroy(_goFrame));
                break;

            case 3:
                Destroy(_goFrame);
                _IsStatsFrameOn = false;
                _iParameterButtonClickCount = 0;
                if (null != SOrganizeUnit._this)
                    SOrganizeUnit._this.TweenScaleToCardFrame(true);
                // Returns before the increment, so the count stays 0.
                return;
        }
        _iParameterButtonClickCount++;
    }

    /// <summary>
    /// Polls every TWEEN_DELAY seconds, then builds a parameter frame with no tank and updates the
    /// two view flags.
    /// </summary>
    IEnumerator coWaitDestroy(GameObject go)
    {
        while (null != go)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }
        _IsRadarChartOn = false;
        _IsStatsFrameOn = true;
        _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, gameObject);
        _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
        _ParamFrame.InitParameterFrame(null, E_PARTS_PURPOSE.INFORMATION, null, false);
        yield return null;
    }


    // Update My Unit Lock Icon
    private void SetImageLock(bool bLock)
    {
        // The icon follows _stUnit.bLock, the same value both callers pass.
        if (_stUnit.bLock)
            AppUI.SetImage(_imgLock, "img/common/icon_locked");
        else
            AppUI.SetImage(_imgLock, "img/common/icon_unlocked");

    }

    // 잠금 요청 결과
    public void ResUnitLock(UnitLockRes res)
    {
        // Stores the server's lock state, refreshes the icon and hides the spinner shown by
        // OnClickLock.
        _stUnit.bLock = res.Lock;

        SetImageLock(_stUnit.bLock);

        Loading.HideSpin(false);
    }

    // 이미지 변환 요청 결과
    public void ResUpdateUnitImage(UpdateUnitImageRes res)
    {
        // Finds the unit by serial in the shared table and updates it from the reply; if it is
        // absent, a new unit is built and added. The card then shows its image.
        _stUnit = SharedData.tableMyUnit.Find(res.Unit.UnitSn);
        if (_stUnit != null)
        {
            _stUnit.SetProto(res.Unit);
        }
        else
        {
            Debug.LogError("여기 작동하면 문제 : 유닛데이터는 있어야 한다.");
            _stUnit = new STUnitData(res.Unit);
            SharedData.tableMyUnit.Add(_stUnit.lUnitSn, _stUnit);
        }

        _Card.ChangeCard(_stUnit.GetImgId());
    }

    public void ResGetGalleryUnitFlag(GetGalleryUnitFlagRes res)
    {
        // Outside the gallery, the reply's evolution flag is replaced by a local check: when
        // rarity mod 10 is above 0, the flag is set if this unit's image differs from that of the
        // entry that many ids lower, so 12 compares with iId - 2. At 0 it stays false.
        if(null == SGallery._this)
        {
            //! 진화단계 보이기와 보이스 스튜디오 승급 일러스트 보이기를 체크하는 부분
            bool bEvolutionFlag = false;

            int iIllustId = _stUnit.iImgId;

            //기존 진화 일러스트 있는지 확인.
            int rarity = (int)_stUnit.eRarity % 10;
            if (rarity > 0)
            {
                UnitByteData.Param rarityUnitData = TeamDatabase.GetUnit(_stUnit.iId - rarity);
                int iMinRarityIllustId = rarityUnitData.iImgId;

                //img안친 유닛 id+2가 arrange 안친 유닛 id+1 일러스트와 동일하면 진화 일러스트이다.(complete_flag을 쓸 수 없다.)
                if (iIllustId != iMinRarityIllustId)
                    bEvolutionFlag = true;
            }

            res.EvolutionUnitFlag = bEvolutionFlag;
        }

        // A set flag shows sprite 0; otherwise the button is disabled and shows sprite 2.
        if (res.EvolutionUnitFlag)
            AppUI.SetImage(_btnChangeIllust.image, _asprIllutstButton[0]);
        else
        {
            _btnChangeIllust.interactable = false;
            AppUI.SetImage(_btnChangeIllust.image, _asprIllutstButton[2]);
        }

        // Storing _res releases the wait loop in CoPreStart2.
        _res = res;

        Loading.HideSpin(false);
    }
}
