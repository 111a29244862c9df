/*
 * Instantiates a card-change effect prefab under a parent at its local origin. Every sprite under
 * its effect node draws one sorting order above iLayerId, so it renders over that layer.
 */
using UnityEngine;

public class gacha_changeCard : MonoBehaviour {
	
	// --------<Static Method>------------------------------

	public static void InstantiatePrefab(GameObject go, GameObject goParent, GameObject goCopy, int iLayerId) {
		GameObject ob = (GameObject)Instantiate(go);
		ob.name = "CardChangeEffect";
		ob.transform.SetParent(goParent.transform);
		ob.transform.localPosition = Vector3.zero;
		
		Transform tf = ob.transform.FindChild("root/card_change_effect_ani/75");
		int iCount = tf.childCount;
		for( int i = 0; i < iCount; i++ ) {
			SpriteRenderer sr = tf.GetChild(i).GetComponent<SpriteRenderer>();
			sr.sortingOrder = iLayerId + 1;
		}
	}
}
