/*
 * Drama list cell: shows the entry's first name and keeps the entry for click handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellSelectDrama : MonoBehaviour {

	public Text _text;

	[HideInInspector] public DramaByteData.Param _dataEpisode;

	public void Enter(DramaByteData.Param data) {
		_text.text = data.strName1;
		_dataEpisode = data;
	}
}
