/*
 * Places a card frame in the origin slot and shows a unit card in it. Init must run before
 * SetCard, which uses the frame Init creates.
 */
using UnityEngine;

public class OrganizeUnitsCard : MonoBehaviour
{
    CardFrameMgr _CardFrameOrigin;

	public void Init(GameObject goOriginSlot, GameObject goChangeSlot)
    {
        GameObject goCardFrame = (GameObject)Resources.Load("Prefab/Scene/SOrganize/CardFrame");

        _CardFrameOrigin = CardFrameMgr.IntantiatePrefab(goCardFrame, goOriginSlot);


        // The frame is scaled to 0.95 at the local origin, with fixed offsets for its text and
        // rarity elements.
        Vector3 v3size = new Vector3(0.95f, 0.95f, 1f);
        Vector3 v3_0 = new Vector3(0f, 0f, 0f);
        Vector3 v3unit_0 = new Vector3(18f, 258f, 0f);
        Vector3 v3unit_1 = new Vector3(-73f, 255f, 0f);

        _CardFrameOrigin.SetCardFrameSize(v3size);
        _CardFrameOrigin.SetCardFramePosition(v3_0);
        _CardFrameOrigin.SetTextSizePosition(v3unit_0);
        _CardFrameOrigin.SetRarity(v3unit_1);
    }
	
	public void SetFrame()
    {
    }
	
	// 원본 카드 정보
	public void SetCard(Defines.STUnitData stUnit, bool bProduction = false)
    {
        _CardFrameOrigin.SetCard(stUnit, stUnit.eRarity, false, bProduction, 0.2f);
	}
	
}
