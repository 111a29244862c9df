/*
 * Decodes a sequence file cached in SharedData.dicDatasSequence into a flat list of command
 * records and, from marker records among them, a list of chart blocks plus the index of the block
 * to continue from. Any read failure shows an error popup naming the record index reached instead
 * of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SequenceData
{
	#region 변수.

	public List<Param>			param			= new List<Param>();
	public List<stChartBlock>	chartList		= new List<stChartBlock>();
	/// <summary>
	/// -1 means no block holds a continue point; reset on each load.
	/// </summary>
	protected int				_iContinueChartBlockIndex	= -1;

	#endregion

	// SET_ADDSKILL_IN_AREA_* commands: the iAddType of SkillPerk.AddUnitSkillGroupPerk.
	public class AddSkill_InArea
	{
		public enum eTYPE
		{
			UNIQUE = 1,		// added only while the group is not held
			LOOP = 2,		// added again once none of the group's effects is active
		}
	}

	#region Property.
	public	int 				ContinueChartBlockIndex
	{
		get {return _iContinueChartBlockIndex;}
	}
	#endregion

	#region Public Function.
	public void GetSequenceData(string strFN) {
		// 이어하기 차트블럭 index
		_iContinueChartBlockIndex = -1;
		
		param.Clear();
		chartList.Clear();

		int i = 0;
		try
		{
			byte[] ofile = SharedData.dicDatasSequence[strFN];
			CIn ld = new CIn(ofile);

			int iChaptBlockStart = 0;
			int iChaptBlockEnd = 0;
			bool bContinuePoint = false;

			int sizeSequence = ld.ReadInt();
			int sizeLabel = ld.ReadInt();
			// The label table, 2 * sizeLabel bytes, is read past so record reading starts after
			// it.
			byte[] bySequenceLabel = ld.ReadBytes(2 * sizeLabel);
			for(i = 0; i < sizeSequence; i ++) {
				Param s = new Param();
				s.iId = ld.ReadShort();
				s.iLabel = ld.ReadByte();
				s.iGotoLabel = ld.ReadByte();
				s.iParam1 = ld.ReadShort();
				s.iParam2 = ld.ReadShort();
				s.iParam3 = ld.ReadShort();
				s.iParam4 = ld.ReadShort();
				s.iParam5 = ld.ReadShort();
				param.Add(s);

				// Id -3 opens a block and -4 closes it; the block spans the records strictly
				// between, e.g. -3 at 4 and -4 at 9 give iStart 5 and iEnd 8. Markers stay in
				// param too.
				if(s.iId == -3)
				{
					iChaptBlockStart = i;
				}
				else if(s.iId == -4)
				{
					iChaptBlockEnd = i;

					stChartBlock chartBlock;
					chartBlock.iStart 	= iChaptBlockStart + 1;
					chartBlock.iEnd 	= iChaptBlockEnd - 1;
					chartList.Add(chartBlock);

					// 이어하기		
					if(bContinuePoint == true)
					{
						// Set when any id 119 was seen since the previous -4; if several blocks
						// have one, the last block wins.
						_iContinueChartBlockIndex = chartList.Count - 1;
					}

					iChaptBlockStart 	= 0;
					iChaptBlockEnd 		= 0;

					bContinuePoint	 	= false;
				}
				else if(s.iId == 119)
				{
					bContinuePoint 		= true;
				}
			}
			
		}
		catch(System.Exception exp)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay")
												, ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", exp)
												+ string.Format("\n<color=#ffff00>Line Is {0}</color>", i)
												, PopupError.E_ACTION.NONE);
		}


	}
	#endregion

	#region SubClass.

	public struct stChartBlock
	{
		public int iStart;
		public int iEnd;
	}

	public class Param {
		public int iId;
		public int iLabel;
		public int iGotoLabel;
		public int iParam1;
		public int iParam2;
		public int iParam3;
		public int iParam4;
		public int iParam5;
	}
	#endregion
}
