/*
 * Builds one button cell per training slot, in columns of three, and refreshes the cells from the
 * slot list. The cell of the selected slot is drawn with its button disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainingLeft : MonoBehaviour
{
	public static TrainingLeft _this;
	
	[HideInInspector]
	public int _iSlotSelected;
	
	CellTrainingLeft[] _aCell;
	
	void Awake()
	{
		
	}
	
	public void Init(List<STraining.STTrainingUnit> listTraining)
	{
		_this = this;
		
		_aCell = new CellTrainingLeft[STraining.TRAINING_SLOT_SIZE];
		
		GameObject prefab = (GameObject) Resources.Load("Prefab/Scene/STraining/CellTrainingLeft");
		for (int i = 0; i < STraining.TRAINING_SLOT_SIZE; i++)
		{
			Transform tf = ((GameObject) GameObject.Instantiate(prefab)).transform;
			tf.SetParent(transform);
			// Three cells per column, 225 apart horizontally and 182 apart vertically. For
			// example, i=4 sits at x 225, y 0, and i=2 sits at x 0, y -182.
			AppUI.SetLocalPosition(tf, 225*(i/3), 182-182*(i%3), 0);
			tf.name = "Cell" + (1+i);
			_aCell[i] = tf.GetComponent<CellTrainingLeft>();
		}
		
		SetButton(listTraining);
	}

	/// <summary>
	/// Needs Init first, because cells are indexed by list position. _iSlotSelected is 1-based, so
	/// its default of 0 disables no button.
	/// </summary>
	public void SetButton(List<STraining.STTrainingUnit> listTraining)
	{
		for (int i = 0; i < listTraining.Count; i++)
		{
			_aCell[i].Enter(i+1, listTraining[i]);
			if (i == _iSlotSelected-1)
			{
				_aCell[i]._btnUnit.interactable = false;
			}
		}
	}

	public void RightClicked()
	{
		SetButton(STraining._this._listTraining);
	}
}
