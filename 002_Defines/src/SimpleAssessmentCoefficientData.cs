/*
 * Loads the coefficient rows used to grade simple assessments. Each row holds a type, a genre and
 * six adjust and six split floats, one pair per parameter. Rows are keyed as type*10 + genre. The
 * table must have 14 columns. A missing table or a bad row goes to the catch block and opens a
 * popup that shows the row counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SimpleAssessmentCoefficientData
{
	public class Param
	{
		public byte type;

		public byte genre;

		public float[] afAdjust;

		public float[] afSplit;

		public int iKey;

		public Param()
		{
			afAdjust = new float[6];
			afSplit = new float[6];
		}
	}

	public Dictionary<int, Param> param = new Dictionary<int, Param>();

	public SimpleAssessmentCoefficientData()
	{
		int num = 0;
		try
		{
			string key = "SimpleAssessmentCoefficeint";
			byte[] buf = SharedData.dicDatas[key];
			CIn cIn = new CIn(buf);
			int num2 = cIn.ReadInt();
			int num3 = cIn.ReadInt();
			cIn.ReadBytes(2 * num3);
			if (num3 != 14)
			{
				string tErrorText = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num3, 14);
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), tErrorText, PopupError.E_ACTION.NONE);
			}
			else
			{
				num = 0;
				while (num < num2)
				{
					Param param = new Param();
					param.type = cIn.ReadByte();
					param.genre = cIn.ReadByte();
					for (int i = 0; i < 6; i++)
					{
						param.afAdjust[i] = cIn.ReadFloat();
					}
					for (int j = 0; j < 6; j++)
					{
						param.afSplit[j] = cIn.ReadFloat();
					}
					// For example, type 2 and genre 3 give key 23. Keys stay distinct only while
					// genre is below 10, and Dictionary.Add throws on a duplicate key.
					param.iKey = param.type * 10 + param.genre;
					this.param.Add(param.iKey, param);
					num++;
				}
			}
		}
		catch (Exception tError)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", tError) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}
}
