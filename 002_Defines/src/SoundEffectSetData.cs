/*
 * Loads the sound-effect sets from the "soundEffectSet" entry of SharedData.dicDatasAudio and
 * serves them through the static SoundEffectSetDataMgr. Each row holds an index, seven sound ids
 * and seven effect names. Init must run before Get, which returns null for an unknown index.
 * Unlike the other loaders, this constructor has no try/catch, so a missing table or a read error
 * escapes to whoever called Init. A wrong column count shows a popup and leaves the map empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundEffectSetDataMgr
{
	public static SoundEffectSetData data;

	public static void Init()
	{
		// If the constructor throws, data keeps its previous value.
		data = new SoundEffectSetData();
	}

	public static SoundEffectSetData.Param Get(int iId)
	{
		if (data.param.ContainsKey(iId))
		{
			return data.param[iId];
		}
		return null;
	}

}

public class SoundEffectSetData
{
	public class Param
	{
		public int iIndex;

		public int iSound1;

		public int iSound2;

		public int iSound3;

		public int iSound4;

		public int iSound5;

		public int iSound6;

		public int iSound7;

		public string strEffect1;

		public string strEffect2;

		public string strEffect3;

		public string strEffect4;

		public string strEffect5;

		public string strEffect6;

		public string strEffect7;
	}

	public Dictionary<int, Param> param = new Dictionary<int, Param>();

	public SoundEffectSetData()
	{
		string key = "soundEffectSet";
		byte[] buf = SharedData.dicDatasAudio[key];
		CIn cIn = new CIn(buf);
		int num = cIn.ReadInt();
		int num2 = cIn.ReadInt();
		// Skips two bytes per column of header before the first row.
		cIn.ReadBytes(2 * num2);
		// Expects 15 columns: the index, seven sound ids and seven effect names.
		if (num2 != 15)
		{
			string tErrorText = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num2, 15);
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), tErrorText, PopupError.E_ACTION.NONE);
			return;
		}
		int num3 = 0;
		for (int i = 0; i < num; i++)
		{
			num3 = cIn.ReadInt();
			// Every row is read in full, so the next one starts at its own record; only rows with
			// a positive index are stored. A duplicate index throws in Add.
			{
				Param param = new Param();
				param.iIndex = num3;
				param.iSound1 = cIn.ReadInt();
				param.iSound2 = cIn.ReadInt();
				param.iSound3 = cIn.ReadInt();
				param.iSound4 = cIn.ReadInt();
				param.iSound5 = cIn.ReadInt();
				param.iSound6 = cIn.ReadInt();
				param.iSound7 = cIn.ReadInt();
				param.strEffect1 = cIn.ReadString();
				param.strEffect2 = cIn.ReadString();
				param.strEffect3 = cIn.ReadString();
				param.strEffect4 = cIn.ReadString();
				param.strEffect5 = cIn.ReadString();
				param.strEffect6 = cIn.ReadString();
				param.strEffect7 = cIn.ReadString();
				if (num3 > 0)
				{
					this.param.Add(num3, param);
				}
			}
		}
	}
}
