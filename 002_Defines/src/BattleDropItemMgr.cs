/// <summary>
/// Spawns drop-item objects as its children and holds the four per-grade UI targets. It also keeps
/// an active flag that those items read before playing their pickup effect and sound.
/// SetActiveDropItemUI sets that flag and shows or hides the sprite renderers under the four UI
/// objects.
/// </summary>
public class BattleDropItemMgr : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject _goDropItemUI1;

	public UnityEngine.GameObject _goDropItemUI2;

	public UnityEngine.GameObject _goDropItemUI3;

	public UnityEngine.GameObject _goDropItemUI4;

	public bool IsCurrentActive()
	{
		return _bIsCurActive;
	}

	public void SetActiveDropItemUI(bool bActive)
	{
		_bIsCurActive = bActive;

		UnityEngine.GameObject[] objectArray = new UnityEngine.GameObject[]
		{
			_goDropItemUI1,
			_goDropItemUI2,
			_goDropItemUI3,
			_goDropItemUI4
		};

		for(int nLoop = 0; nLoop < 4; ++nLoop)
		{
			// All four UI objects must be assigned. GetComponentsInChildren skips inactive objects
			// by default, so renderers under inactive children are left untouched.
			UnityEngine.SpriteRenderer[] arrTempSpriteRenderer = objectArray[nLoop].GetComponentsInChildren<UnityEngine.SpriteRenderer>();
			for(int nLoop2 = 0; nLoop2 < arrTempSpriteRenderer.Length; ++nLoop2)
			{
				arrTempSpriteRenderer[nLoop2].enabled = bActive;
			}
		}
	}

	protected void __createDropItem(int iGrade, int iCount, UnityEngine.Vector3 vDropPos)
	{
		UnityEngine.GameObject dropItem = new UnityEngine.GameObject();
		// The component stores the values here, and its Start applies them later.
		BattleDropItem comp = dropItem.AddComponent<BattleDropItem>();
		comp.InitBattleDropItem(iGrade, iCount, vDropPos);

		// Passing false keeps local values, so the target's world position that the item later
		// sets as localPosition ends up relative to this manager.
		dropItem.transform.SetParent(base.transform, false);
		return;
	}

	public void CreateBattleDropItem(int iGrade, int iCount, Tank targetTank)
	{
		// A zero or negative count creates nothing.
		if(iCount <= 0)
		{
			return;
		}

		__createDropItem(iGrade, iCount, targetTank.transform.position);
		return;
	}

	public void CreateBattleDropItem(int iGrade, int iCount, FieldObject targetObject)
	{
		if(iCount <= 0)
		{
			return;
		}
		
		__createDropItem(iGrade, iCount, targetObject.transform.position);
		return;
	}

	private void Awake()
	{
		// The flag starts true, so pickup effects play until the UI is switched off.
		_bIsCurActive = true;
		return;
	}

	protected bool _bIsCurActive;
}
