/*
 * Plays the development effect under the GameObject passed in aoParam[0]. The name is
 * "dev_scene_N", where N is SDevelop's selected base plus 100 for any development type other than
 * 0.
 */
using UnityEngine;

public class dev_scene_production : NUIBaseScene
{
    //------------------------------
    public dev_scene_production() {}
    public override void PreStart(object[] aoParam)
    {
        base.PreStart (aoParam);
        
        GameObject parent = (GameObject)aoParam[0];

        int eDevType = (int)SDevelop._this._eDevType;
        int iBaseLevel = SDevelop._this._iSelectBase;

        // For example, base 3 with a nonzero type gives "dev_scene_103", and with type 0 it gives
        // "dev_scene_3".
        if (eDevType != 0) {
            iBaseLevel = iBaseLevel + 100;
        }

        string effectname = string.Format ("dev_scene_{0}", iBaseLevel);
        ga.util.SingletonMono<EffectManager>.instance.PlayDevelopEffect ( effectname , parent , "dev_scene");
    }
}
