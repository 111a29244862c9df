/*
 * Runs the battle HUD's morale gauge, the two skill buttons of the selected tank and a sliding
 * tank-number panel. Morale is a float that refills each frame and is shown as bars worth four
 * morale each, on a first line of 60 and an optional second line when perk effects raise the
 * maximum toward 120. SetSkill binds a tank and fills both button labels; until it runs, Update
 * does nothing. OnClickUseSkill starts a skill through the battle skill UI, locks both buttons and
 * queues the cost, which Update deducts after a delay, while the EndCutin callback unlocks skills
 * and resets the cooldown. Init must run before Update, since it caches the tank-number panel and
 * the fill marker's starting x.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ga.util;

public class SkillGauge : MonoBehaviour
{
   //====================================================================================
   // 모랄 게이지
   //====================================================================================
   /// <summary>
   /// 모랄 소모량 1당 4씩 사용
   /// 예. 3모랄 사용시 스킬 사용 값 : 3 * 4 = 12
   /// </summary>
   const int _iMoraleCostRate = 4;
   /// <summary>
   /// Current morale in raw units (four per bar), kept as a float so per-frame refill accumulates
   /// fractions.
   /// </summary>
   protected float _fCurMorale = 0;
   /// <summary>
   /// Cost of the skill just used, in bars; while above zero, refill stops and the used overlay is
   /// drawn, until Update deducts it once _fCurMoraleUsedDelayTime runs out.
   /// </summary>
   protected int _iCurUsedMoraleCost = 0;
   /// <summary>
   /// Morale gained per second, including perk bonuses from RebuildMoraleGaugeSpeed.
   /// </summary>
   protected float _fCurMoraleGaugeSpeed = 0;
   protected float _fCurMoraleUsedDelayTime = 0;
   /// <summary>
   /// Set by RebuildMoraleGaugeSpeed so a later Init does not overwrite the rebuilt speed with the
   /// base coefficient.
   /// </summary>
   protected bool _bRebuildedCurMoraleGauge = false;
   /// <summary>
   /// Capacity of one gauge line; _iMoraleMax is clamped between this and twice this.
   /// </summary>
   protected int _iMoraleMax_OneLine = 60;
   protected int _iMoraleMax = 60;
   [HideInInspector]public float _fMoraleGaugeSpeed = 1;
   /// <summary>
   /// Local y the morale group slides up to when a second line is shown; _fMinMoraleH is the y for
   /// a single line.
   /// </summary>
   protected float _fMaxMoraleH = -223;
   protected float _fMinMoraleH = -255;
   public RectTransform _rtMoraleGroup;
   public Image _imgMoraleGauge;
   public Image _imgMoraleAddGauge;
   public Image _imgMoraleGauge_Fill;
   public Image _imgMoraleGauge_Used;
   public Image _imgMoraleAddGauge_Used;
   public RectTransform _rtMoraleGauge_Fill;
   public RectTransform _rtMoraleGauge_Used;
   public RectTransform _rtMoraleAddGauge_Used;
   public RectTransform _rtMoraleGauge_Used_Light;
   public RectTransform _rtMoraleAddGauge_Used_Light;
   /// <summary>
   /// x of the partial-bar marker at zero bars, captured in Init; each whole bar shifts it 30 units
   /// right.
   /// </summary>
   protected float _fMoraleGauge_Fill_OriginPos = 0 ;


   //====================================================================================
   // 스킬 UI
   //====================================================================================
   public Text         _textSkillName1;
   public Image        _imgSkillCoolTime1;
   public Button       _btnSkill1;
   public RectTransform _rtSkillInfo1;
   public Text         _textSkillCost1;
   public Text         _textSkillLevel1;

   public Text         _textSkillName2;
   public Image        _imgSkillCoolTime2;
   public Button       _btnSkill2;
   public RectTransform _rtSkillInfo2;
   public Text         _textSkillCost2;
   public Text         _textSkillLevel2;

   protected bool _bDown_SkillBtn1 = false;
   protected float _fDownStartTime_SkillBtn1 = 0;
   protected bool _bDown_SkillBtn2 = false;
   protected float _fDownStartTime_SkillBtn2 = 0;

   protected Tank _tank = null;
   protected SkillPerk.TankSkill _curTankSkill1 = null;
   protected SkillPerk.TankSkill _curTankSkill2 = null;

   public bool _bIsSkillSceneing = false;
   public bool _bIsAbleToSkill = true;
   /// <summary>
   /// False from a skill press until its morale cost is deducted (or found to be zero), keeping
   /// both buttons disabled meanwhile.
   /// </summary>
   protected bool _bIsCalcedMoraleCost = true;
   public bool IsSkillSceneing()
   {
      return _bIsSkillSceneing;
   }

   /// <summary>
   /// True only while a skill scene is playing and the skill UI's tank has this id; a null
   /// skill-scene tank gives false.
   /// </summary>
   public bool IsSkillSceneingTank(int iTankID)
   {
      Tank skillSceneTank = SBattle._this._uiSkill.GetSkillTank();
      if(_bIsSkillSceneing == true &&
         skillSceneTank != null && skillSceneTank._iTankId == iTankID)
         return true;

      return false;
   }


   /// <summary>
   /// Makes both current skills show as ready, since a zero fCurCoolTime gives a full cooldown fill
   /// in __updateSkill.
   /// </summary>
   public void SetCurCoolTimeToZero()
   {
      if(_curTankSkill1 != null)
      {
         _curTankSkill1.fCurCoolTime = 0;
      }
      if(_curTankSkill2 != null)
      {
         _curTankSkill2.fCurCoolTime = 0;
      }
   }


   //====================================================================================
   // 모랄 게이지
   //====================================================================================
   public void SetMoraleGaugeMax()
   {
      // Fills morale to the current maximum, which may be up to two lines.
      _fCurMorale = _iMoraleMax;
   }

   public void SetMoraleGauge_MaxPercentage( int iPercentage )
   {
      // Only raises morale, never lowers it. Integer math truncates: with a max of 60 and 33
      // percent, 60*33/100 = 19.
      _fCurMorale = Mathf.Max( _fCurMorale, _iMoraleMax*iPercentage/100 );
   }

   public void FillMoraleGauge(int iFillValue)
   {
      //1칸당 4이다!
      Debug.LogCyan( string.Format( "FillMoraleGauge Pre: {0} {1}", _fCurMorale, (int)_fCurMorale / 4 ));
      // No clamp here; the value is capped at _iMoraleMax only in Update's refill branch, so a
      // large fill can exceed it until then.
      _fCurMorale += iFillValue;
      Debug.LogCyan( string.Format( "FillMoraleGauge Total : {0} {1}", _fCurMorale, (int)_fCurMorale / 4 ));
   }

   public void Rebuild_Max_MoraleGauge()
   {
      // Recomputed from scratch on each call, so repeated rebuilds do not stack bonuses.
      _iMoraleMax = _iMoraleMax_OneLine;

      int plusMoraleMax = 0; //_iMoraleMax 60 ↔ 120
      //1. 버프 건 디버프 건 계산은 리빌드에서해준다!
      SkillPerk pk = null;
      SkillPerk.SkillPerkEff eff = null;

      List<Tank> playertanks = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
      foreach (Tank tn in playertanks)
      {
         // Net tanks are skipped, so only locally controlled player tanks add to the maximum.
         if( tn.IsNetTank() )  continue;

         pk = tn.GetSkillPerk();
         if (pk == null)
            continue;

         // All four effect lists are scanned; any effect with index 209 or 222 adds its iValue1 to
         // the bonus.
         List<SkillPerk.SkillPerkEff>[] checkEffectArray = { pk.CurConstSkillPerkEff, pk.CurTempSkillPerkEff, pk.CurIfSkillPerkEff, pk.CurOnceSkillPerkEff };
         for (int i = 0; i < checkEffectArray.Length; ++i)
         {
            for (int j = 0; j < checkEffectArray[i].Count; ++j)
            {
               eff = checkEffectArray[i][j];

               //2. 이펙트 붙여진 값을 누적시킨다!
               if(eff.iSkillPerkIndex == 209 || eff.iSkillPerkIndex == 222)
                  plusMoraleMax += eff.iValue1;
            }
         }
      }

      _iMoraleMax += plusMoraleMax;

      // Clamp to one or two lines: bonuses summing to 30 give 90, 100 gives 120, and a negative
      // sum gives 60.
      _iMoraleMax = Mathf.Max(_iMoraleMax, _iMoraleMax_OneLine);
      _iMoraleMax = Mathf.Min(_iMoraleMax, _iMoraleMax_OneLine*2);
   }



   public void RebuildMoraleGaugeSpeed()
   {
      _bRebuildedCurMoraleGauge = true;

      // Starts again from the base coefficient, so earlier rebuilds do not compound.
      _fCurMoraleGaugeSpeed = Singleton<CoefficientDataMgr>.instance.Coef_Morale;

      int plusSpeed = 0;
      //1. 버프 건 디버프 건 계산은 리빌드에서해준다!
      SkillPerk pk = null;
      SkillPerk.SkillPerkEff eff = null;

      List<Tank> playertanks = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
      foreach (Tank tn in playertanks)
      {
         if (tn.IsNetTank()) continue;

         pk = tn.GetSkillPerk();

         List<SkillPerk.SkillPerkEff>[] checkEffectArray = { pk.CurConstSkillPerkEff, pk.CurTempSkillPerkEff, pk.CurIfSkillPerkEff, pk.CurOnceSkillPerkEff };
         for (int i = 0; i < checkEffectArray.Length; ++i)
         {
            for (int j = 0; j < checkEffectArray[i].Count; ++j)
            {
               eff = checkEffectArray[i][j];

               //2. 이펙트 붙여진 값을 누적시킨다!
               if (eff.iSkillPerkIndex == 201 || eff.iSkillPerkIndex == 221)
                  plusSpeed += eff.iValue1;
               else if(eff.iSkillPerkIndex == 202)
                  plusSpeed -= eff.iValue1;
            }
         }

      }

      // Bonus is a percentage of _fMoraleGaugeSpeed: with a base of 2 and a net +25, speed is 2 +
      // 2*25*0.01 = 2.5. Called before Init, the percentage is taken of that field's current
      // value.
      _fCurMoraleGaugeSpeed += _fMoraleGaugeSpeed * plusSpeed * 0.01f;
   }

   public void Init()
   {
      // Each battle starts with 20 morale, which is five bars.
      _fCurMorale = 20;

      _fMoraleGaugeSpeed = Singleton<CoefficientDataMgr>.instance.Coef_Morale;

      // Keeps a speed already set by RebuildMoraleGaugeSpeed.
      if (_bRebuildedCurMoraleGauge == false)
         _fCurMoraleGaugeSpeed = _fMoraleGaugeSpeed; 

      // Panel one starts as the shown tank number with the first panel sprite; _iCurTankNumID
      // stays -1, so the first SetSkill still slides in the panel for its tank.
      _rtCurTankNum = _rtTankNum1;
      _spTankNum = new Sprite[5];
      _spTankNum[0] = (Sprite)Resources.Load( string.Format( "img/battle/panel_{0}", 1 ), typeof(Sprite) );
      _imgTankNum1.sprite = _spTankNum[0];

      // Read before any Update moves the marker, so later positions are offsets from its layout
      // position.
      _fMoraleGauge_Fill_OriginPos = _rtMoraleGauge_Fill.localPosition.x;
   }


   void Update()
   {
      // Nothing, gauge included, updates until SetSkill has bound a tank.
      if (_tank == null)
         return;


      //스킬 설명 팝업 처리
      if(_bDown_SkillBtn1 == true && _curTankSkill1 != null)
      {
         // Holding a button for at least Coef_LongTab seconds opens its description popup, filled
         // once from the popup's first child Text.
         if(Time.time-_fDownStartTime_SkillBtn1 >= Singleton<CoefficientDataMgr>.instance.Coef_LongTab)
         {
            if(_rtSkillInfo1.gameObject.activeSelf == false)
            {
               TextManager.UnitSkillTextData stUnitSkill = TextManager.GetUnitSkillText( _curTankSkill1.skillGroup.iIndex );
               _rtSkillInfo1.gameObject.SetActive(true);
               Transform tfTextDesc = _rtSkillInfo1.gameObject.transform.GetChild(0);
               Text text = tfTextDesc.GetComponent<Text>();
               text.text = stUnitSkill.strDesc;
            }
         }
      }
      else
      {
         // Releasing or leaving the button hides the popup on the next frame.
         if(_rtSkillInfo1.gameObject.activeSelf == true)
            _rtSkillInfo1.gameObject.SetActive(false);
      }

      if(_bDown_SkillBtn2 == true && _curTankSkill2 != null)
      {
         if(Time.time-_fDownStartTime_SkillBtn2 >= Singleton<CoefficientDataMgr>.instance.Coef_LongTab)
         {
            if(_rtSkillInfo2.gameObject.activeSelf == false)
            {
               TextManager.UnitSkillTextData stUnitSkill = TextManager.GetUnitSkillText( _curTankSkill2.skillGroup.iIndex );
               _rtSkillInfo2.gameObject.SetActive(true);
               Transform tfTextDesc = _rtSkillInfo2.gameObject.transform.GetChild(0);
               Text text = tfTextDesc.GetComponent<Text>();
               text.text = stUnitSkill.strDesc;
            }
         }
      }
      else
      {
         if(_rtSkillInfo2.gameObject.activeSelf == true)
            _rtSkillInfo2.gameObject.SetActive(false);
      }


      //==============================================================================
      // 모랄게이지 UI처리
      //==============================================================================
      ///////////////////////////////////////////////////////////////////////////////
      ///////////////////////    모랄게이지 2줄 처리     ///////////////////////////
      if ( _iMoraleMax > _iMoraleMax_OneLine )
      {
         float fposH = _rtMoraleGroup.transform.localPosition.y;
         if ( fposH < _fMaxMoraleH ) {
            fposH += Time.deltaTime * 14 * 2;
            fposH = Mathf.Min( fposH, _fMaxMoraleH );

            // The new vector sets only y, so the group's local x and z become zero.
            Vector3 aa = new Vector3();
            aa.y = fposH;
            _rtMoraleGroup.transform.localPosition = aa;
         }
      }
      else
      {
         float fposH = _rtMoraleGroup.transform.localPosition.y;
         if ( fposH > _fMinMoraleH ) {
            fposH -= Time.deltaTime * 14 * 2;
            fposH = Mathf.Max( fposH, _fMinMoraleH );

            Vector3 aa = new Vector3();
            aa.y = fposH;
            _rtMoraleGroup.transform.localPosition = aa;
         }
      }


      // ex) 70 => 70/60 => 70% => bar 17 ( 70 / 4 = 17 )
      int moraleBar = (int)_fCurMorale/_iMoraleCostRate;

      if( _iCurUsedMoraleCost > 0 )
      {
         int moraleBarBeforAdd = 0;
         // Bars past the first line's 15; stays 0 while morale is at or below 60.
         if ( _fCurMorale > _iMoraleMax_OneLine )// 총 게이지가 최대길이 초과시 사용량 나눠계산
            moraleBarBeforAdd = moraleBar - _iMoraleMax_OneLine/_iMoraleCostRate;

         // Cost fits in the first line: with 40 morale (10 bars) and a cost of 3, fill is 12/60 =
         // 0.2 at x = (10-3)*30 = 210.
         if ( moraleBarBeforAdd <= 0 )// 사용량이 예전 게이지 안에서만 존재할때
         {
            _imgMoraleGauge_Used.enabled = true;
            _imgMoraleAddGauge_Used.enabled = false;

            _imgMoraleGauge_Used.fillAmount = (float)( _iCurUsedMoraleCost * _iMoraleCostRate ) / _iMoraleMax_OneLine;
            int moraleBarPos = Mathf.Max( 0, moraleBar - _iCurUsedMoraleCost );

            Vector3 ap1 = _rtMoraleGauge_Used.localPosition;
            ap1.x = moraleBarPos*30;
            _rtMoraleGauge_Used.localPosition = ap1;
         }
         else if(moraleBarBeforAdd >= _iCurUsedMoraleCost)// 사용량이 추가 게이지 안에서만 존재할때
         {
            _imgMoraleGauge_Used.enabled = false;
            _imgMoraleAddGauge_Used.enabled = true;

            _imgMoraleAddGauge_Used.fillAmount = (float)( _iCurUsedMoraleCost * _iMoraleCostRate ) / _iMoraleMax_OneLine;
            int moraleBarPos = Mathf.Max( 0, moraleBarBeforAdd - _iCurUsedMoraleCost );

            Vector3 ap1 = _rtMoraleAddGauge_Used.localPosition;
            ap1.x = moraleBarPos*30;
            _rtMoraleAddGauge_Used.localPosition = ap1;
         }
         else// 사용량이 예전과 추가 게이지 안에서 모두 존재할때
         {
            _imgMoraleGauge_Used.enabled = true;
            _imgMoraleAddGauge_Used.enabled = true;




            /////////////////////////////////////////////
            _imgMoraleAddGauge_Used.fillAmount = (float)( moraleBarBeforAdd * _iMoraleCostRate ) / _iMoraleMax_OneLine;

            int moraleBarPos = 0;

            Vector3 ap1 = _rtMoraleAddGauge_Used.localPosition;
            ap1.x = moraleBarPos*30;
            _rtMoraleAddGauge_Used.localPosition = ap1;
            /////////////////////////////////////////////

            _imgMoraleGauge_Used.fillAmount = (float)( (_iCurUsedMoraleCost - moraleBarBeforAdd) * _iMoraleCostRate ) / _iMoraleMax_OneLine;

            moraleBarPos = Mathf.Max( 0, _iMoraleMax_OneLine/_iMoraleCostRate - _iCurUsedMoraleCost + moraleBarBeforAdd );
            ap1 = _rtMoraleGauge_Used.localPosition;
            ap1.x = moraleBarPos*30;
            _rtMoraleGauge_Used.localPosition = ap1;



            //Light Effect_1
            float fAmount = (20+moraleBarBeforAdd*30);
            Vector2 s1 = this._rtMoraleAddGauge_Used_Light.sizeDelta;
            s1.x = fAmount;
            this._rtMoraleAddGauge_Used_Light.sizeDelta = s1;

            ap1 = _rtMoraleAddGauge_Used_Light.localPosition;
            ap1.x = 0*30 - 235;
            _rtMoraleAddGauge_Used_Light.localPosition = ap1;

            //Light Effect_2
            fAmount = (20+(_iCurUsedMoraleCost-moraleBarBeforAdd)*30);
            s1 = this._rtMoraleGauge_Used_Light.sizeDelta;
            s1.x = fAmount;
            this._rtMoraleGauge_Used_Light.sizeDelta = s1;
            
            ap1 = _rtMoraleGauge_Used_Light.localPosition;
            ap1.x = (moraleBarPos)*30 - 235;
            _rtMoraleGauge_Used_Light.localPosition = ap1;
         }
      }
      else
      {
         _imgMoraleGauge_Used.enabled = false;
         _imgMoraleAddGauge_Used.enabled = false;
      }

      ///////////////////////////////////////////////////////////////////////////////
      // ----------------------    모랄게이지 채우기     --------------------------- //
      if(Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause())
         return;

      if(_iCurUsedMoraleCost > 0)
      {
         // The pending cost is removed in one step when the delay ends, and regen stays stopped
         // until then.
         _fCurMoraleUsedDelayTime -= Time.deltaTime;
         if(_fCurMoraleUsedDelayTime <= 0)
         {
            _fCurMorale -= _iCurUsedMoraleCost*_iMoraleCostRate;
            _iCurUsedMoraleCost = 0;
            // Clearing this lets __updateSkill enable the buttons again.
            _bIsCalcedMoraleCost = true;
         }
      }
      else
      {
         _fCurMorale += _fCurMoraleGaugeSpeed * Time.deltaTime;
         // Regen is capped at the current maximum, which also trims any overfill from
         // FillMoraleGauge.
         _fCurMorale = Mathf.Min( _fCurMorale, _iMoraleMax );
      }

      // moraleBar still holds the bar count from before this frame's regen or deduction.
      if(_fCurMorale > _iMoraleMax_OneLine)
      {
         int moraleBarBeforAdd = moraleBar - _iMoraleMax_OneLine/_iMoraleCostRate;
         moraleBarBeforAdd = Mathf.Max(0,moraleBarBeforAdd);
         _imgMoraleGauge.fillAmount = 1;
         // With 70.5 morale, 2 bars lie beyond the first line, so the second line shows 8/60, and
         // the marker shows (70.5-60-8)/4 = 0.625 of the next bar at 2*30 past its origin.
         _imgMoraleAddGauge.fillAmount = (float)moraleBarBeforAdd * _iMoraleCostRate / _iMoraleMax_OneLine;

         float fMoraleBarVal = _fCurMorale - _iMoraleMax_OneLine - moraleBarBeforAdd*_iMoraleCostRate;
         _imgMoraleGauge_Fill.fillAmount = fMoraleBarVal/4 ;

         Vector3 ap = _rtMoraleGauge_Fill.localPosition;
         ap.x = (_fMoraleGauge_Fill_OriginPos + (moraleBarBeforAdd*30));
         ap.y = _rtMoraleAddGauge_Used.localPosition.y;
         _rtMoraleGauge_Fill.localPosition = ap;
      }
      else
      {
         // With 41 morale, 10 bars show 40/60, and the marker shows (41-40)/4 = 0.25 of the next
         // bar at 10*30 past its origin.
         _imgMoraleGauge.fillAmount = (float)moraleBar * _iMoraleCostRate / _iMoraleMax_OneLine;
         _imgMoraleAddGauge.fillAmount = 0;

         float fMoraleBarVal = _fCurMorale - moraleBar*_iMoraleCostRate;
         _imgMoraleGauge_Fill.fillAmount = fMoraleBarVal/4 ;

         Vector3 ap = _rtMoraleGauge_Fill.localPosition;
         ap.x = (_fMoraleGauge_Fill_OriginPos + (moraleBar*30));
         ap.y = _rtMoraleGauge_Used.localPosition.y;
         _rtMoraleGauge_Fill.localPosition = ap;
      }






      //==============================================================================
      // 스킬 버튼 쿨타임 처리
      //==============================================================================
      ///////////////////////////////////////////////////////////////////////////////
      ///////////////////////       스킬 쿨타임      ///////////////////////////////////
      __updateSkill( this._imgSkillCoolTime1, this._btnSkill1, this._curTankSkill1 );
      __updateSkill( this._imgSkillCoolTime2, this._btnSkill2, this._curTankSkill2 );




      //==============================================================================
      // 선택된 탱크번호 전환 처리
      //==============================================================================
      ///////////////////////////////////////////////////////////////////////////////
      ///////////////////////       탱크번호 전환      ///////////////////////////////////
      __updateSelTankNumber();
   }




   //==============================================================================
   // SelTankNumber
   //==============================================================================
   protected float _fMovingPosTankNum = 56;
   /// <summary>
   /// Progress of the tank-number slide from 0 to 1; 1 means idle. At speed 4 a slide takes a
   /// quarter of a second.
   /// </summary>
   protected float _fCurTankNumRate = 1;
   protected float _fCurTankNumSpeed = 4;
   protected RectTransform _rtCurTankNum = null;
   protected int _iCurTankNumID = -1;

   /// <summary>
   /// Tank id that becomes current when the slide in progress ends.
   /// </summary>
   protected int _iNextTankNumID = -1;
   /// <summary>
   /// Latest id asked for during a slide, -1 if none; only the last request is kept and played
   /// after the current slide.
   /// </summary>
   protected int _iNextNextTankNumID = -1;

   public RectTransform _rtTankNum1 = null;// 0 - 1
   public Image _imgTankNum1 = null;
   public RectTransform _rtTankNum2 = null;// 1 - 2
   public Image _imgTankNum2 = null;
   protected Sprite[] _spTankNum;
   /// <summary>
   /// When idle, a request for the shown id is ignored; otherwise the hidden panel is moved below
   /// by 56, given its sprite and the slide begins.
   /// </summary>
   protected void __changeTankNum( int iNextTankID )
   {
      if ( _fCurTankNumRate >= 1 )
      {
         if(_iCurTankNumID == iNextTankID)
            return;

         _fCurTankNumRate = 0;
         _iNextTankNumID = iNextTankID;
         Image imgNextTankNum;
         RectTransform rtNextTankNum;
         if(_rtCurTankNum == _rtTankNum1)
         {
            imgNextTankNum = _imgTankNum2;
            rtNextTankNum = _rtTankNum2;
         }
         else
         {
            imgNextTankNum = _imgTankNum1;
            rtNextTankNum = _rtTankNum1;
         }

         Vector3 ap = rtNextTankNum.localPosition;
         ap.y = - _fMovingPosTankNum;
         rtNextTankNum.localPosition = ap;

         if(_spTankNum[iNextTankID] == null)
            _spTankNum[iNextTankID] = (Sprite)Resources.Load( string.Format( "img/battle/panel_{0}", iNextTankID + 1 ), typeof(Sprite) );
         imgNextTankNum.sprite = _spTankNum[iNextTankID];
      }
      else
      {
         _iNextNextTankNumID = iNextTankID;
      }
   }


   protected void __updateSelTankNumber()
   {
      if(_fCurTankNumRate >= 1 )
         return;

      // The two panels swap roles after each slide, so the next panel is whichever is not current.
      RectTransform rtNextTankNum = _rtCurTankNum == _rtTankNum1 ? _rtTankNum2 : _rtTankNum1;

      Vector3 ap = _rtCurTankNum.localPosition;
      Vector3 ap2 = rtNextTankNum.localPosition;

      // Unscaled time keeps the slide moving when the game's time scale is changed.
      _fCurTankNumRate += Time.unscaledDeltaTime * _fCurTankNumSpeed;
      _fCurTankNumRate = Mathf.Min(_fCurTankNumRate, 1);

      // The current panel rises from 0 to 56 while the next rises from -56 to 0, keeping them 56
      // apart.
      float fMovingVal = 0 + _fCurTankNumRate * _fMovingPosTankNum;
      ap.y = fMovingVal;
      _rtCurTankNum.localPosition = ap;

      ap2.y = -_fMovingPosTankNum + fMovingVal;
      rtNextTankNum.localPosition = ap2;

      if (_fCurTankNumRate >= 1)
      {
         _iCurTankNumID = _iNextTankNumID;
         _rtCurTankNum = rtNextTankNum;

         // A request made during the slide starts a new slide right away.
         if(_iNextNextTankNumID > -1)
         {
            __changeTankNum(_iNextNextTankNumID);
            _iNextNextTankNumID = -1;
         }
      }
   }





   //==============================================================================
   // Skill Handling
   //==============================================================================
   protected void __updateSkill(Image imgSkillCoolTime, Button btnSkill, SkillPerk.TankSkill skill)
   {
      // An iCount of 0 means unlimited uses; otherwise the skill is used up once iUsingCount
      // reaches it.
      bool isSkillNotUseCounting = (skill != null && skill.skillGroup.iCount > 0 && skill.iUsingCount >= skill.skillGroup.iCount) ? true : false;
      // The button can only be enabled when the tank is alive and not taking fatal damage, no
      // skill scene is running, skills are not blocked by the perk flag, uses remain and the last
      // cost is settled.
      if(this._tank.IsDead == false && this._tank.IsDeadDamage == false &&
         skill != null && _bIsSkillSceneing == false && _bIsAbleToSkill == true && !_tank.GetSkillPerk().IsNotUse(SkillPerk.eActionValueType.Skill_NotUse) && isSkillNotUseCounting == false && _bIsCalcedMoraleCost == true)
      {
         // Fill is the elapsed share of the cooldown: a 10 s cooldown with 4 s left gives
         // (10-4)/10 = 0.6; a zero cooldown always gives 1.
         imgSkillCoolTime.fillAmount = skill.skillGroup.iCoolTime == 0? 1 : (skill.skillGroup.iCoolTime - skill.fCurCoolTime)/skill.skillGroup.iCoolTime;
         // Ready only when the cooldown is full and morale covers cost times four; a cost of 3
         // needs 12 morale.
         if(imgSkillCoolTime.fillAmount >= 1 && _fCurMorale >= skill.skillGroup.iCost*_iMoraleCostRate)
         {
            btnSkill.interactable = true;
         }
         else
         {
            btnSkill.interactable = false;
         }
      }
      else
      {
         btnSkill.interactable = false;
      }
   }



   protected void __setSkill( Text skillName, Text skillCost, Text skillLevel, Image imgSkillCoolTime, Button btnSkill, SkillPerk.TankSkill skill )
   {
      // A missing skill gives blank name and level, a cost of 0 and a full cooldown image.
      if(skill == null)
      {
         AppUI.SetText(skillName, string.Empty, -1);
         imgSkillCoolTime.fillAmount = 1;
         skillCost.text = "0";
         skillLevel.text = string.Empty;
         return;
      }


      string strFileContent = string.Empty;
      string strSkillName = string.Empty;

      Defines.STUnitData unitData = null;
      // Unit index 1, 2 or 3 picks the commander, attacker or driver data for the name and level;
      // any other value leaves both blank.
      if( skill.iUnitIndex == 1 )
         unitData = this._tank._stCommander;
      else if( skill.iUnitIndex == 2 )
         unitData = this._tank._stAttacker;
      else if( skill.iUnitIndex == 3 )
         unitData = this._tank._stDriver;

      if(unitData != null)
      {
         strSkillName = unitData.GetSkillName(skill.skillGroup.iIndex, ref strFileContent);
         AppUI.SetText(skillName, strSkillName, -1);

         int iSkillLevel = unitData.GetSkillLevel();
         // The unit's skill level is mapped to a localized label; unknown levels show nothing.
         if(iSkillLevel == (int)Defines.E_SKILL_LEVEL.LOW)
            skillLevel.text = TextManager.Get(5055/*하*/).strText;
         else if(iSkillLevel == (int)Defines.E_SKILL_LEVEL.MID)
            skillLevel.text = TextManager.Get(5056/*중*/).strText;
         else if(iSkillLevel == (int)Defines.E_SKILL_LEVEL.HIGH)
            skillLevel.text = TextManager.Get(5057/*상*/).strText;
         else
            skillLevel.text = string.Empty;
      }
      else
      {
         AppUI.SetText(skillName, string.Empty, -1);
         skillLevel.text = string.Empty;
      }

      AppUI.SetText(skillCost, skill.skillGroup.iCost.ToString(), -1);
      imgSkillCoolTime.fillAmount = skill.skillGroup.iCoolTime == 0? 1 : (skill.skillGroup.iCoolTime - skill.fCurCoolTime)/skill.skillGroup.iCoolTime;
   }


   /// <summary>
   /// A null tank is ignored, leaving the previous tank and buttons in place.
   /// </summary>
   public void SetSkill(Tank selTank)
   {
      if(selTank == null)
      {
         return;
      }
      // The tank id is also the tank-number panel id.
      __changeTankNum(selTank._iTankId);

      this._tank = selTank;

      // Slot 0 drives button one and slot 1 drives button two throughout this class.
      _curTankSkill1 = _tank.GetSkillPerk().GetSkill(0);
      _curTankSkill2 = _tank.GetSkillPerk().GetSkill(1);
      __setSkill( _textSkillName1, _textSkillCost1, _textSkillLevel1, _imgSkillCoolTime1, _btnSkill1, _curTankSkill1 );
      __setSkill( _textSkillName2, _textSkillCost2, _textSkillLevel2, _imgSkillCoolTime2, _btnSkill2, _curTankSkill2 );
   }




   //==============================================================================
   // OnEvent Handling
   //==============================================================================
   public void OnPointerDown_Skill1()
   {
      // Time of press, measured against Coef_LongTab in Update to open the description popup.
      _fDownStartTime_SkillBtn1 = Time.time;
      _bDown_SkillBtn1 = true;
   }

   public void OnPointerUp_Skill1()
   {
      _bDown_SkillBtn1 = false;
   }

   public void OnPointerExit_Skill1()
   {
      // Dragging off the button counts as release, so the popup closes.
      _bDown_SkillBtn1 = false;
   }

   public void OnPointerDown_Skill2()
   {
      _fDownStartTime_SkillBtn2 = Time.time;
      _bDown_SkillBtn2 = true;
   }

   public void OnPointerUp_Skill2()
   {
      _bDown_SkillBtn2 = false;
   }

   public void OnPointerExit_Skill2()
   {
      _bDown_SkillBtn2 = false;
   }

   public void OnClickUseSkill(int iSkillIndex)
   {
      // Reads the battle's selected tank, not _tank, for the death check.
      if ( SBattle._this._SelectTank.IsDead) return;

      // A tap that ends a long press, while the popup is open, does not use the skill.
      if( iSkillIndex == 0 && _rtSkillInfo1.gameObject.activeSelf == true )
         return;
      if( iSkillIndex == 1 && _rtSkillInfo2.gameObject.activeSelf == true )
         return;

      SkillPerk.TankSkill useSkill = (iSkillIndex == 0 ? _curTankSkill1 : _curTankSkill2);
      if(useSkill.skillGroup.iCount > 0 && useSkill.iUsingCount >= useSkill.skillGroup.iCount)
         return;


      // Both buttons are locked before the cutin starts; EndCutin clears the scene flags and
      // Update's cost deduction clears _bIsCalcedMoraleCost.
      _bIsCalcedMoraleCost = false;
      _bIsAbleToSkill = false;
      _bIsSkillSceneing = true;
      _btnSkill1.interactable = false;
      _btnSkill2.interactable = false;

      SingletonMono<SoundManager>.instance.Play(76154);

      // cutin
      if( SBattle._this._uiSkill.StartPlayerActiveSkill( SBattle._this._SelectTank, useSkill, EndCutin, SBattle._bShowSkillCutin, this ) )
      {
         // The cost is only queued here; morale drops after the delay below, half of
         // PlayerActiveSkillDelayTime.
         _iCurUsedMoraleCost = useSkill.skillGroup.iCost;

         // A zero or negative cost never reaches the deduction, so it is marked settled at once.
         if(_iCurUsedMoraleCost <= 0)
            _bIsCalcedMoraleCost = true;

         _fCurMoraleUsedDelayTime = Singleton<CoefficientDataMgr>.instance.PlayerActiveSkillDelayTime * 0.5f;

         SequenceManager pTimeLine = Singleton<SequenceManager>.instance;

         // 전장당 한번 스킬 사용해서 !
         if( pTimeLine.CheckSkillBtnPush )
         {
             pTimeLine.IsSkillBtnPush = true;
         }


         // When cutins are hidden, the skill voice is played here instead.
         if( SBattle._bShowSkillCutin == false )
         {
            int iVoiceIndex = 0;
            int iSkillNum = 0;
            SBattle._this._uiSkill.GetSkillVoice(ref iSkillNum, ref iVoiceIndex, SBattle._this._SelectTank, useSkill);
            SingletonMono<SoundManager>.instance.PlayBattleVoice( iSkillNum, iVoiceIndex );
         }

         // Counted only when the skill starts, and checked against iCount on the next press and in
         // __updateSkill.
         useSkill.iUsingCount ++;
      }
      else
      {
         // If the skill does not start, the flags are restored and __updateSkill re-enables the
         // buttons on the next frame.
         _bIsCalcedMoraleCost = true;
         _bIsAbleToSkill = true;
         _bIsSkillSceneing = false;
      }

   }

   /// <summary>
   /// Cutin-end callback: frees skill use and resets the cooldown on slot 0 if the finished skill
   /// is that slot's skill, otherwise on slot 1.
   /// </summary>
   private void EndCutin( SkillPerk.TankSkill curSkill, Tank skillTank )
   {
      _bIsSkillSceneing = false;
      _bIsAbleToSkill = true;
      if( curSkill != null)
      {
         SkillPerk perk = skillTank.GetSkillPerk();
         perk.ResetSkillCooltime(curSkill == perk.GetSkill(0) ? 0 : 1);
      }
   }
}
