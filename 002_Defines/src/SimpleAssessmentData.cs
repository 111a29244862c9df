/*
 * Loads the min, max and limit ranges used for simple assessment, six parameters per row, keyed by
 * base id, development level, type and genre. No column count is checked here, so the row layout
 * must match the file exactly. Any read error, including a missing table, is caught and shown in a
 * popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SimpleAssessmentData
{
	public class Param
	{
		public int iBaseId;

		public byte devLv;

		public byte type;

		public byte genre;

		public int[] aiMin;

		public int[] aiMax;

		public int[] aiLimit;

		public long lKey;

		public Param()
		{
			aiMin = new int[6];
			aiMax = new int[6];
			aiLimit = new int[6];
		}
	}

	public Dictionary<long, Param> param = new Dictionary<long, Param>();

	public SimpleAssessmentData()
	{
		int num = 0;
		try
		{
			string key = "SimpleAssessmentData";
			byte[] buf = SharedData.dicDatas[key];
			CIn cIn = new CIn(buf);
			int num2 = cIn.ReadInt();
			int num3 = cIn.ReadInt();
			cIn.ReadBytes(2 * num3);
			num = 0;
			for (; num < num2; num++)
			{
				Param param = new Param();
				param.iBaseId = cIn.ReadInt();
				param.devLv = cIn.ReadByte();
				param.type = cIn.ReadByte();
				param.genre = cIn.ReadByte();
				// The file interleaves min, max and limit for each parameter, so the order of
				// these three reads matters.
				for (int i = 0; i < 6; i++)
				{
					param.aiMin[i] = cIn.ReadInt();
					param.aiMax[i] = cIn.ReadInt();
					param.aiLimit[i] = cIn.ReadInt();
				}
				// Base 12, level 3, type 1, genre 2 give key 12312. FindData builds keys with the
				// same formula, so the two must change together.
				param.lKey = param.iBaseId * 1000 + param.devLv * 100 + param.type * 10 + param.genre;
				this.param.Add(param.lKey, param);
			}
		}
		catch (Exception tError)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", tError) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}
}
