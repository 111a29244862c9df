/*
 * On start, plays the Animator state named after the grade held by SDevelop._this, if that
 * instance exists.
 */
using UnityEngine;

public class dev_grade : MonoBehaviour
{
    public Animator _animator;
    // Use this for initialization
    void Start()
    {
        if (null != SDevelop._this)
        {
            string strAniName = "dev_grade_g{0}";
            // A grade of 3 plays state dev_grade_g3; without an SDevelop instance nothing plays.
            _animator.Play(string.Format(strAniName, SDevelop._this._iPartsGradeForProduction));
        }
    }
}
