using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// In-app purchases. The server checks a purchase first (BillingCheck), the store then takes the
/// payment, the server charges it with the store's receipt (BillingCharge), and the store's
/// purchase is consumed last, which tells the screen through _delegatePurchaseSuccedEvent.
/// </summary>
public class LocalIAPMgr : MonoBehaviour
{
	public delegate void DelegatePurchaseSucceeded(string strSku);
	public static DelegatePurchaseSucceeded _delegatePurchaseSuccedEvent = null;

	/// <summary>
	/// The platform store. None can be reached here: it knows no product and answers every
	/// purchase unpaid, unless a test sets bAnswerPaid.
	/// </summary>
	public static class Store
	{
		public static bool bAnswerPaid = false;
	}

	private class STPurchase
	{
		public string strSku;
		public string strOrderNum;
		public string strTradeId;
	}

	private static LocalIAPMgr _instance = null;
	public static LocalIAPMgr _this
	{
		get
		{
			if (null == _instance)
			{
				GameObject go = new GameObject("LocalIAPMgr");
				_instance = go.AddComponent<LocalIAPMgr>();
			}
			return _instance;
		}
	}

	private bool _bInit = false;
	// Paid purchases waiting to be consumed, in the order they were paid.
	private List<STPurchase> _listPending = new List<STPurchase>();

	void Awake()
	{
		_instance = this;
	}

	void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	/// <summary>
	/// Connects to the store once the player is logged in.
	/// </summary>
	public void initStartIAP()
	{
		_bInit = true;
	}

	/// <summary>
	/// The store's price text for the product, or empty when the store doesn't know it.
	/// </summary>
	public string getGoodsCost(string strSku)
	{
		return string.Empty;
	}

	/// <summary>
	/// False when no purchase can be started. Otherwise the store answers: paid sends the charge
	/// to the server; unpaid ends the purchase at once with a null event.
	/// </summary>
	public bool PurchaseStart(string strSku, string strOrderNum)
	{
		if (false == _bInit || string.IsNullOrEmpty(strSku))
			return false;

		if (Store.bAnswerPaid)
		{
			STPurchase stPurchase = new STPurchase();
			stPurchase.strSku = strSku;
			stPurchase.strOrderNum = strOrderNum;
			// The stand-in store's receipt carries the server's order number as its trade id.
			stPurchase.strTradeId = strOrderNum;
			_listPending.Add(stPurchase);

			ProtoHandler._this.ReqBillingCharge(strSku, strOrderNum, stPurchase.strTradeId, string.Empty);
		}
		else
		{
			Loading.HideSpin(false);
			if (null != _delegatePurchaseSuccedEvent)
				_delegatePurchaseSuccedEvent(null);
		}
		return true;
	}

	/// <summary>
	/// Consumes the paid purchase with this trade id, or the oldest one when the id is empty, and
	/// tells the screen its product (null when there was none).
	/// </summary>
	public void processConsumeProduct(string strTradeId)
	{
		STPurchase stPurchase = null;
		if (string.IsNullOrEmpty(strTradeId))
		{
			if (0 < _listPending.Count)
				stPurchase = _listPending[0];
		}
		else
		{
			stPurchase = _listPending.Find(a => a.strTradeId == strTradeId);
		}

		if (null != stPurchase)
			_listPending.Remove(stPurchase);

		if (null != _delegatePurchaseSuccedEvent)
			_delegatePurchaseSuccedEvent((null != stPurchase) ? stPurchase.strSku : null);
	}
}
