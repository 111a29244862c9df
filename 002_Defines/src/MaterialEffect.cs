/*
 * Animated material pickup for the material fever mode: after a delay it adds its score to
 * SMaterialFever and plays its animation. When the animation stops, it spawns a score text and
 * destroys itself. InstatiatePrefab picks one of several prefab variants at random and hands
 * delay, material type and score on to PreStart, which caches the Animation and Image of the "sub"
 * child. Score and score text are skipped once SMaterialFever reports time over.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaterialEffect : NUIBase
{
  Animation _anim;
  Image _imgMaterials;
  Transform _subtrans;

  float _fDelay;
  bool _bDelay;
  int _iMaterialType;
  int _iScore;

  public MaterialEffect()
  {
  }

  public static MaterialEffect InstatiatePrefab(GameObject[] agoAni, GameObject goParent, float fDelay, int iMaterialType, int iScore)
  {
    // Random.Range with int arguments excludes the upper bound, so any index from 0 to Length-1
    // can be picked; agoAni must not be empty.
    int i = Random.Range(0, agoAni.Length);

    GameObject go = GameObject.Instantiate<GameObject>(agoAni[i]);
    go.name = "materialEffect";
    go.transform.SetParent(goParent.transform);

    MaterialEffect me = go.GetComponent<MaterialEffect>();
    me.SetPreStartParams(goParent, fDelay, iMaterialType, iScore);

    return me;
  }

  public override void PreStart(object[] aoParam)
  {
    base.PreStart(aoParam);

    _subtrans = transform.FindChild("sub");

    _anim = _subtrans.GetComponent<Animation>();
    // Reads slots 1 to 3, which must hold a boxed float and two boxed ints or the casts throw.
    _fDelay = (float)aoParam[1];
    _iMaterialType = (int)aoParam[2];
    _iScore = (int)aoParam[3];

    _imgMaterials = _subtrans.GetComponent<Image>();
    SetImage(_iMaterialType);
  }

  public void SetImage(int iMaterialType)
  {
    // Type values with no case leave the image as the prefab set it.
    Defines.E_MATERIALS materialsType = (Defines.E_MATERIALS)iMaterialType;

    switch (materialsType)
    {
      case Defines.E_MATERIALS.SCREW:
        AppUI.SetImage(_imgMaterials, "img/MaterialFever/item_screw", false);
        break;
      case Defines.E_MATERIALS.NUT:
        AppUI.SetImage(_imgMaterials, "img/MaterialFever/item_nut", false);
        break;
      case Defines.E_MATERIALS.GEAR:
        AppUI.SetImage(_imgMaterials, "img/MaterialFever/item_gear", false);
        break;
      case Defines.E_MATERIALS.PIPE:
        AppUI.SetImage(_imgMaterials, "img/MaterialFever/item_iron_pipe", false);
        break;
      case Defines.E_MATERIALS.ENGINE:
        AppUI.SetImage(_imgMaterials, "img/MaterialFever/item_engine", false);
        break;
      case Defines.E_MATERIALS.UME:
        AppUI.SetImage(_imgMaterials, "img/MaterialFever/item_chikuwa", false);
        break;
    }
  }

  public override void Update()
  {
    // _bDelay false means the delay is still counting down; it flips to true once and stays true.
    if (_bDelay == false)
    {
      _fDelay -= Time.deltaTime;
      // Clamping at zero lets the exact equality test below hit on the frame the delay runs out.
      _fDelay = Mathf.Max(0.0f, _fDelay);

      if (_fDelay == 0.0f)
      {
        _bDelay = true;
        // The score counts when the animation starts, not when it ends.
        if (!SMaterialFever._this._IsTimeOver)
        {
          SMaterialFever._this._iTotalScore += _iScore;
        }
        _anim.Play();
      }
    }
    else
    {
      if (_anim.isPlaying == false)
      {
        if (!SMaterialFever._this._IsTimeOver)
        {
          GameObject goScoreText = SMaterialFever._this._goScoreText;
          // The score text appears at the sub child's position relative to its own parent.
          ScoreText1.InstatiatePrefab(goScoreText, SMaterialFever._this.gameObject, _subtrans.localPosition.x, _subtrans.localPosition.y, _iScore);

          if (null != SMaterialFever._this)
          {
            SMaterialFever._this._bCameraShake = false;
          }

          Destroy(gameObject);
        }
        else
          Destroy(gameObject);
      }
    }
  }

  /// <summary>
  /// Turns _iScore from a percentage into a share of the episode's item maximum for the mission
  /// level; for example, a maximum of 200 and an _iScore of 15 give (int)(200*0.15) = 30. Levels
  /// outside 1 to 3 leave _iScore unchanged.
  /// </summary>
  void CalScore()
  {
    int nMissionLevel = SMaterialFever._this._iMissionLevel;
    EpisodeData.Param episodeUser = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
    switch(nMissionLevel)
    {
      case 1:  _iScore = (int)(episodeUser.iMaterialFeverItemMax_Normal * (_iScore * 0.01f));break;
      case 2:  _iScore = (int)(episodeUser.iMaterialFeverItemMax_Hard * (_iScore * 0.01f)); break;
      case 3:  _iScore = (int)(episodeUser.iMaterialFeverItemMax_VerdHard * (_iScore * 0.01f)); break;
    }
  }
}
