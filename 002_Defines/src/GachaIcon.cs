/*
 * Shows one unit icon in a gacha result. Set33 draws the unit and its rarity, marks it new when it
 * is not yet owned, and staggers a scale-in tween and a twinkle by the unit's sequence index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaIcon : MonoBehaviour {
	public UnityEngine.UI.Image _imgIcon;
	public UnityEngine.UI.Image _imgNew;
	public UnityEngine.UI.Image _imgTwinkle1;
	public UnityEngine.UI.Image _imgTwinkle2;
	public UnityEngine.UI.Image _imgRarity;

	public void Set33(int iSeq, Defines.STUnitData stUnit)
	{
		int iImgId = stUnit.iId;
		// A library id past the end of the owned array also counts as new.
		bool bIsNew = stUnit.iLibId >= SharedData.baHaveUnit.Length || !SharedData.baHaveUnit[stUnit.iLibId];

		_imgTwinkle2.enabled = false;
		// Each slot starts 0.2 seconds after the previous one: iSeq 3 starts at 0.6 seconds and
		// its twinkle ends at 1.1 seconds.
		float fDelay = ((float)iSeq) * 0.2f;
		// The icon's y scale is set to 0 so the tween can grow it to 1.
		AppUI.SetLocalScale(_imgIcon.transform, float.NaN, 0f, float.NaN);
		iTween.ScaleTo(_imgIcon.gameObject, iTween.Hash("y", 1, "delay", fDelay, "time", 0.2f));

		AppUI.SetItemImage(_imgIcon, Defines.E_OBJECT_KIND.UNIT, iImgId);
		AppUI.SetImage(_imgRarity, stUnit.GetRarityPath());

		_imgNew.enabled = bIsNew;

		Invoke("StartTwingkle", fDelay);
		Invoke("EndTwingkle", fDelay + 0.5f);
	}

	private void StartTwingkle()
	{
		ga.util.SingletonMono<SoundManager>.instance.Play(76238);
		GetComponent<Animation>().Play();
	}

	private void EndTwingkle()
	{
		// After half a second the first twinkle image is replaced by the second.
		_imgTwinkle1.enabled = false;
		_imgTwinkle2.enabled = true;
	}
}
