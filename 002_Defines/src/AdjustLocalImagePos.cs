/*
 * On start, shifts this sprite object left by half its texture width and pins its local y to a
 * fixed value.
 */
using UnityEngine;

public class AdjustLocalImagePos : MonoBehaviour {

	// Use this for initialization
	void Start () {

        //ロゴイメージを取得
        Sprite t_sprite = GetComponent<SpriteRenderer>().sprite;
        //ロゴの横幅取得
        float t_localPosX = t_sprite.texture.width;
        Debug.LogError(t_localPosX);
        //ポジションx指定
        Vector3 t_localPos = transform.localPosition;
        // Texture width is in pixels, so a 200-pixel-wide logo moves x left by 100 local units.
        t_localPos.x -= t_localPosX * 0.5f;
        t_localPos.y = -319;
        transform.localPosition = t_localPos; 
	}
}
