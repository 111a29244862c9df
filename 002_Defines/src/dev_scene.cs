/*
 * A development animation scene. Awake publishes the instance. PreStart copies the current parts
 * serial from SDevelop, clears the skip flag and plays the Animator state chosen by the selected
 * base plus the effect level. The back button can start the production skip coroutine once, and
 * only if no clicks have been counted yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class dev_scene : NUIBaseScene
{
    //Variable -------------------
    public static dev_scene _this { get; protected set; }
    public Animator _animator;

    /// <summary>
    /// True once a skip has started, so later back presses are ignored.
    /// </summary>
    [HideInInspector]public bool _IsAlreadySkip;
    [HideInInspector]public long _lPartsSn;
    [HideInInspector]public int _iEffectLevel;
    [HideInInspector]public int _iBaseLevel;
    //----------------------------

    //Base Function ---------------------------------------------------------------------
    public override bool OnPreDestroy()
    {
        return base.OnPreDestroy ();
    }
    
    protected override void Awake()
    {
        _this = this;
        base.Awake ();
    }

    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);
    }
    //-------------------------------------------------------------------------------------
    public override void PreStart(object[] aoParam)
    {
        base.PreStart (aoParam);

        // The parts serial is copied once at start, so later changes in SDevelop do not reach it.
        _lPartsSn = SDevelop._this._lCurrentPartsSn;
        _IsAlreadySkip = false;
        
        int iBaseLevel = SDevelop._this._iSelectBase;

        // The two levels are added into one number: base 2 with effect level 1 plays
        // "dev_scene_3_root_ani".
        _animator.Play (string.Format ("dev_scene_{0}_root_ani", iBaseLevel + SDevelop._this._iEffectLevel));

        AnimatorStateInfo currentAnimationClip = _animator.GetCurrentAnimatorStateInfo (0);
    }

    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        if(null != Production_grade._this)
        {
            // Skipping needs a production object, no earlier skip and a click count of zero.
            // Otherwise the back press does nothing.
            if(_IsAlreadySkip == false && Production_grade._this._iClickCount == 0)
            {
                _IsAlreadySkip = true;
                StartCoroutine (Production_grade._this.coSkip());
            }
        }
    }
}
