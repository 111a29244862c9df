/*
 * Lazily adds a Tank to this object as a preview-side tank, waits until its skill perk exists,
 * then starts perk buff time and rebuilds capa; RebuildPreviewCapa reruns that same sequence.
 */
using UnityEngine;
using System.Collections;

public class PreviewTank : MonoBehaviour
{
	#region 변수.

	[HideInInspector] public	Tank 				_tank;
	

	#endregion

	#region Unity Framework Function.

	#endregion

	#region Public Function.
	public	Tank 				GetPreviewTank()
	{
		if(_tank == null)
		{
			// StartCoroutine runs coLoadTank to its first yield, so _tank is already set here
			// while the capa rebuild may still be pending.
			StartCoroutine(coLoadTank());
		}
		else
		{
			return _tank;
		}
		return _tank;
	}

	public	void 				RebuildPreviewCapa ()
	{
		SkillPerk skillPerk = _tank.GetSkillPerk();
		skillPerk.OnStart_For_BuffTime(true);
		skillPerk.OnGetUnit();
		_tank.ReBuildCapa(true);
	}
	#endregion

	#region Private Function.

	private IEnumerator coLoadTank()
	{
		_tank			= gameObject.AddComponent<Tank>();
		_tank.SetParams(new object[] {Defines.E_TANK_SIDE.PREVIEW, null, 0, 0, false});

		//스킬 로딩.
		while (_tank.GetSkillPerk() == null)
		{
			yield return new WaitForEndOfFrame();
		}

		SkillPerk skillPerk = _tank.GetSkillPerk();
		skillPerk.OnStart_For_BuffTime(true);
		skillPerk.OnGetUnit();
		_tank.ReBuildCapa(true);

		yield return null;
	}
	#endregion
}
