/*
 * Spawns the unit icon prefab under a parent at a fixed local scale and offset, then loads the
 * unit's image asynchronously. OnCompleteSprite assigns the image to the icon child's
 * SpriteRenderer once loading completes.
 */
using UnityEngine;

public class gacha_uniticon : MonoBehaviour {

	public static void InstantiatePrefab(GameObject goParent, Defines.STUnitData stUnit) {
		GameObject go = (GameObject)Resources.Load("Prefab/Scene/SGacha/gacha_uniticon");
		GameObject goIcon = (GameObject)Instantiate(go);
		goIcon.name = "gacha_uniticon";
		goIcon.transform.SetParent(goParent.transform);
		goIcon.transform.localScale = new Vector3(2, 2, 2);
		goIcon.transform.localPosition = new Vector3(-1.14f, .66f);

		gacha_uniticon uniticon = goIcon.GetComponent<gacha_uniticon>();
		// For example, image id 12 requests u12i.jpg.
		AppUI.LoadSpriteByLocal(string.Format("u{0}i.jpg", stUnit.iImgId), uniticon.OnCompleteSprite, null, 0.5f, 0.5f);
	}

	private void OnCompleteSprite(Sprite sprite, object obj = null) {
		SpriteRenderer sr = transform.FindChild("icon").GetComponent<SpriteRenderer>();
		sr.sprite = sprite;
	}
}
