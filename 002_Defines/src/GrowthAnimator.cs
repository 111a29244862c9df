using UnityEngine;

/// <summary>
/// The base and facility level-up effects of the growth screen (asset-bundle objects). SetBase and
/// SetFacility write the levels before and after into the effect's texts, and Play shows the effect
/// over the tapped object and starts its animation state.
/// </summary>
public class GrowthAnimator : MonoBehaviour
{
	public TextMesh _txtName;
	public TextMesh _txtBefore;
	public TextMesh _txtAfter;

	private int _iBaseId = 0;

	/// <summary>
	/// Readies the base effect for the player's base: its name is set once.
	/// </summary>
	public void PreLoad(int iBaseId)
	{
		_iBaseId = iBaseId;
		if (null != _txtName)
			_txtName.text = TextManager.Get(iBaseId, TextManager.E_TYPE.BASEMENT).strText;
	}

	public void SetBase(int iBaseId, int iBeforeLevel, int iAfterLevel)
	{
		if (_iBaseId != iBaseId)
			PreLoad(iBaseId);
		SetLevel(iBeforeLevel, iAfterLevel);
	}

	public void SetFacility(int iFacilityId, int iBeforeLevel, int iAfterLevel, bool bBaseLvUp)
	{
		SetLevel(iBeforeLevel, iAfterLevel);
	}

	private void SetLevel(int iBeforeLevel, int iAfterLevel)
	{
		if (null != _txtBefore)
			_txtBefore.text = "Lv." + iBeforeLevel;
		if (null != _txtAfter)
			_txtAfter.text = "Lv." + iAfterLevel;
	}

	public void Play(Transform trTarget, string strState)
	{
		gameObject.SetActive(true);
		transform.position = trTarget.position;

		Animator animator = GetComponent<Animator>();
		if (null != animator)
			animator.Play(strState, 0, 0f);
	}
}
