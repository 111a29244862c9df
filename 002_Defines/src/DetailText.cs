using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the parts detail letter. A skill row shows the detail mark, and holding the row
/// shows the skill's description (_goSkillInfoText), whose text SetText fills.
/// </summary>
public class DetailText : MonoBehaviour
{
	public GameObject _goDetail;
	public GameObject _goSkillInfoText;
	public Text _txtSkillInfo;

	public static GameObject InitiatePrefab(GameObject goPrefab, GameObject goParent)
	{
		GameObject go = GameObject.Instantiate(goPrefab) as GameObject;
		go.transform.SetParent(goParent.transform);
		return go;
	}

	/// <summary>
	/// Marks the row as a skill row or a plain value row; the description stays hidden until the
	/// row is held.
	/// </summary>
	public void SetSkillText(bool bSkill)
	{
		_goDetail.SetActive(bSkill);
		_goSkillInfoText.SetActive(false);
	}

	public void SetText(string strText)
	{
		AppUI.SetText(_txtSkillInfo, strText);
	}
}
