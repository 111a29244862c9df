/*
 * Reads the "TutorialLimitFunctionData" sheet from SharedData and turns each row into a Param.
 * Param rows with an id in the first hundred block go into param1, and all other rows go into
 * param2. Any exception shows an error popup that reports the row reached.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TutorialLimitFunctionByteData
{
	public List<Param> param1 = new List<Param>();
	public List<Param> param2 = new List<Param>();

	public TutorialLimitFunctionByteData()
	{
		// Declared outside the try so the catch can report which row failed.
		int index = 0;
		try
		{
			String strFileName = "TutorialLimitFunctionData";
			Byte[] sheetByteData = SharedData.dicDatas[strFileName];
			CIn cIn = new CIn(sheetByteData);

			int rows = cIn.ReadInt();
			int cols = cIn.ReadInt();

			// Skips a two-byte header entry for each column before the row data.
			cIn.ReadBytes(2 * cols);


			if (cols != 4)
			{
				String strLog = strFileName + "\nnumber of columns is wrong\n" + String.Format("old:{0} != new:{1}", cols, 4);
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), strLog, PopupError.E_ACTION.NONE);
				// Returning here leaves both lists empty.
				return;
			}

			for (index = 0; index < rows; index++)
			{
				Param table = new Param ();
				table.iId = cIn.ReadInt();
				table.iEpisodeId= cIn.ReadInt();
				table.iTextId = cIn.ReadInt();
				table.iBitPos = cIn.ReadInt();

                // Integer division groups ids by hundreds: 105 gives 1 and goes to param1; 205
                // gives 2 and goes to param2.
                int episode = table.iId / 100;
                switch (episode)
                {
                    case 1:
                        {
                            param1.Add(table);
                            break;
                        }
                    default:
                        {
                            param2.Add(table);
                            break;
                        }
                }
			}
		}
		catch (Exception e)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), (this.ToString() + "\n" + String.Format("<color=#ff0000>{0}</color>", e) + String.Format("\n<color=#ffff00>Line Is {0}</color>", index)), PopupError.E_ACTION.NONE);
		}
	}

    public class Param
    {
        public int iId;
        public int iEpisodeId;
        public int iTextId;
        public int iBitPos;
    }
}
