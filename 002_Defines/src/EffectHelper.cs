/*
 * Once at start, multiplies start size and speed of every child particle system, plus renderer
 * length and velocity scale, by the object's X scale; for example, 0.5 halves them.
 */
using UnityEngine;


// エフェクト関係のゲームサイズアジャスト
public class EffectHelper : MonoBehaviour {
	void Start () {
		float scale = gameObject.transform.localScale.x;
		
    ParticleSystem[] ps = gameObject.GetComponentsInChildren<ParticleSystem> ();
    
    foreach (ParticleSystem p in ps) {
    	p.startSize *= scale;
    	p.startSpeed *= scale;
    	ParticleSystemRenderer renderer = p.GetComponent<ParticleSystemRenderer>();
    	if (renderer) {
    		renderer.lengthScale *= scale;
    		renderer.velocityScale *= scale;
    	}
    }
	}
}
