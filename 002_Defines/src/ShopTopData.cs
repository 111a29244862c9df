/*
 * Loads shop-top banners from the "shoptopdata" byte table and serves them by banner id through a
 * static manager. Init must run before Get or GetList, because both read _stData without a null
 * check. Each row holds a banner id, a shop tab, an image name, a start and end time, an object
 * kind and six int slots. Only the positive slots are kept as shop popup ids. The header and error
 * handling follow the same pattern as the other byte-table loaders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopTopManager
{
	private static ShopTopByteData _stData = null;

	/// <summary>
	/// Replaces any earlier data, so calling it again reparses the table.
	/// </summary>
	public static void Init()
	{
		_stData = new ShopTopByteData();
	}

	public static ShopTopByteData.Param Get(int iBannerId)
	{
		// Returns whatever Find gives for an unknown id; the empty null branch changes nothing.
		ShopTopByteData.Param param = _stData.param.Find(iBannerId);
		if (param == null)
		{
		}
		return param;
	}

	public static List<ShopTopByteData.Param> GetList()
	{
		return _stData.param.GetList();
	}

}

public class ShopTopByteData
{
	public class Param
	{
		public int iBannerId;

		public Defines.E_SHOP_TAB eShopTab;

		public string strImg;

		public DateTime dtStart;

		public DateTime dtEnd;

		public Defines.E_OBJECT_KIND eObjectKind;

		public List<int> listShopPop = new List<int>();
	}

	public Table<int, Param> param = new Table<int, Param>();

	public ShopTopByteData()
	{
		int num = 0;
		try
		{
			string text = "shoptopdata";
			while (true)
			{
				if (!SharedData.dicDatas.ContainsKey(text))
				{
					string tErrorText = text + ".bytes is null";
					PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", tErrorText), PopupError.E_ACTION.NONE);
					return;
				}
				byte[] buf = SharedData.dicDatas[text];
				CIn cIn = new CIn(buf);
				int num2 = cIn.ReadInt();
				int num3 = cIn.ReadInt();
				cIn.ReadBytes(2 * num3);
				// Expects 12 columns. A wrong count parses no rows and leaves param empty.
				if (num3 != 12)
				{
					string tErrorText2 = text + "\nnumber of columns is wrong " + num3;
					PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), tErrorText2, PopupError.E_ACTION.NONE);
				}
				else
				{
					num = 0;
					while (num < num2)
					{
						Param param = new Param();
						// Banner id and tab are stored as shorts in the file and widened here.
						param.iBannerId = cIn.ReadShort();
						param.eShopTab = (Defines.E_SHOP_TAB)cIn.ReadShort();
						param.strImg = cIn.ReadString();
						param.dtStart = cIn.ReadDateTime();
						param.dtEnd = cIn.ReadDateTime();
						param.eObjectKind = (Defines.E_OBJECT_KIND)cIn.ReadByte();
						// The six slots are read in order and zeros or negatives are skipped, so
						// listShopPop holds 0 to 6 ids in file order.
						for (int i = 0; i < 6; i++)
						{
							int num4 = cIn.ReadInt();
							if (0 < num4)
							{
								param.listShopPop.Add(num4);
							}
						}
						this.param.Add(param.iBannerId, param);
						num++;
					}
					break;
				}
				return;
			}
		}
		catch (Exception tError)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", tError) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}
}
