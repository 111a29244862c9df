/*
 * Holds one static ShopByteData, built by Init, and serves single params by string id, the full
 * param list and the link dictionary; calling the others before Init dereferences null.
 */
using System.Collections.Generic;
using UnityEngine;


public class ShopManager
{
	private static ShopByteData _stData = null;
	
	public ShopManager()
	{
	}

	public static void Init()
	{
		_stData		= new ShopByteData();
	}
	
	public static ShopByteData.Param Get(string strId)
	{
		ShopByteData.Param data = _stData.param.Find(strId);
		return data;
	}
	
	public static List<ShopByteData.Param> GetList()
	{
		return _stData.param.GetList();
	}
	
	public static Dictionary<int, ShopByteData.ParamLink> GetLinkItems()
	{
		return _stData.paramLink;
	}
}
