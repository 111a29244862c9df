/*
 * A singleton that builds the login bonus data on Init and filters its rows by category. Init must
 * run before any lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using ga.util;

public class LoginBonusDataMgr : Singleton<LoginBonusDataMgr>
{
	public override void Init()
	{
		this._loginBonusData = new LoginBonusData();
	}

	/// <summary>
	/// Returns a new list on each call, in file order, and an empty list when no row has the
	/// category.
	/// </summary>
	public List<LoginBonusData.Param> GetLoginBonusDataByCategory(int iCategory)
	{
		List<LoginBonusData.Param> list = new List<LoginBonusData.Param>();
		int count = this._loginBonusData.param.Count;
		for (int i = 0; i < count; i++)
		{
			if (this._loginBonusData.param[i].iLoginCategory == iCategory)
			{
				list.Add(this._loginBonusData.param[i]);
			}
		}
		return list;
	}

	private LoginBonusData _loginBonusData;
}
