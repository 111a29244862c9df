/// <summary>
/// Keeps a list of the tanks inside this trigger, matched by tank id and side so each tank is
/// listed once. On a tank's first entry, it can record the highest entry speed and warp the tank to
/// a stored position. Colliders are mapped to tanks by climbing at most two parent levels.
/// SetTriggerOnOff switches off both the event handling and every collider on the object, and
/// clears the list when turning off.
/// </summary>
public class TriggerArea : BaseMonoBehaviour {
	// パブリック変数
	public int _iAreaUniqueId;
	public float _fX_Size;
	public float _fZ_Size;
	public System.Collections.Generic.List<Tank> _listTankEnter = new System.Collections.Generic.List<Tank>();
	public int _iCommandMapIconNum;

	// オーバーライド変数
	public bool CheckEnterSpeed
	{
		get
		{
			return _bCheckEnterSpeed;
		}
		set
		{
			_bCheckEnterSpeed = value;
			
			// Turning the check off resets the recorded maximum to 0, so a later enable starts
			// fresh.
			if (!_bCheckEnterSpeed)
			{
				_fMaxEnterSpeed = 0f;
			}
		}
	}
	
	// パブリック関数
	public float GetMaxEnterSpeed()
	{
		return _fMaxEnterSpeed;
	}

	public bool IsTriggerAreaOff()
	{
		return _bIsOff;
	}

	//setter
	public void SetTriggerWarp( int iOutPosIndex, int iTankSide, float fInSpeed )
	{
		// An index above 0 enables warping. The side value means 0 for any tank, 1 for player
		// tanks only and 2 for enemy tanks only; fInSpeed is the minimum speed needed to warp.
		_iOutPosIndex = iOutPosIndex;
		_iTankSide_Warp = iTankSide;
		_fInSpeed_Warp = fInSpeed;
	}

	protected void __setCollisionOnOff(bool bOn)
	{
		UnityEngine.Collider[] components = base.gameObject.GetComponents<UnityEngine.Collider>();
		for (int i = 0; i < components.Length; i++)
		{
			components[i].enabled = bOn;
		}
	}

	//! TriggerAreaのイベント ON/OFF
	public void SetTriggerOnOff(bool bIsOff)
	{
		// A true argument turns the area off.
		this._bIsOff = bIsOff;
		if (this._bIsOff)
		{
			this._listTankEnter.Clear();
		}
		this.__setCollisionOnOff(!bIsOff);
		return;
	}
	
	// イベント系関数
	private void OnTriggerEnter(UnityEngine.Collider i_Collider)
	{
		if (_bIsOff) {
			// トリガーOFF
			return;
		}

		// CharacterControllerのTriggerは無視
		if (i_Collider.GetType() == typeof(UnityEngine.CharacterController)) {
			return;
		}

		// 戦車IDを取得する
		UnityEngine.Transform tfTank = GetTank(i_Collider);
		// Only a Tank on the transform found by GetTank is seen, so colliders nested deeper than
		// two levels under a tank are ignored.
		Tank targetTank = tfTank.GetComponent<Tank>();
		if (targetTank != null) {
			//-----------------------------
			// 戦車が見つかった時
			//-----------------------------

			// 既に同じ戦車が内部にいるか確認
			bool bNotFound = true;
			// A tank already listed is skipped, so speed recording and warping happen only on its
			// first entry.
			foreach (Tank cnt in _listTankEnter) {
				if(cnt._iTankId == targetTank._iTankId && cnt._eTankSide == targetTank._eTankSide)  {
					bNotFound = false;
					break;
				}
			}
			
			if (bNotFound) {
				// 該当要素無し
				// リストに追加
				_listTankEnter.Add(targetTank);
				
				if (_bCheckEnterSpeed) {
					// エリアに入ったスピードの認識
					_fMaxEnterSpeed = UnityEngine.Mathf.Max(_fMaxEnterSpeed, targetTank._tankPhysics._fCurTankSpeed);
				}
				
				// The index starts at -1, and 0 also fails this test, so warp targets start at
				// index 1.
				if (_iOutPosIndex > 0) {
					// ワープ計算のチェック
					if (_iTankSide_Warp == 0 ||
					    (_iTankSide_Warp == 1 && targetTank._eTankSide == Defines.E_TANK_SIDE.PLAYER) ||
					    (_iTankSide_Warp == 2 && targetTank._eTankSide == Defines.E_TANK_SIDE.ENEMY)) {
						if(targetTank._tankPhysics._fCurTankSpeed >= _fInSpeed_Warp) {
							// IDのチェックが通っていて必要なスピードを出していたらワープ
							BattleFlowMgr fm = ga.util.Singleton<BattleFlowMgr>.instance;
							SequenceManager sm = ga.util.Singleton<SequenceManager>.instance;
							// The warp happens only when both singletons and the position data are
							// present.
							if (fm != null && sm != null) {
								SequenceAddData.STPosData posData = fm.GetPosData(_iOutPosIndex);
								if (posData != null) {
									sm.SetTankWarp(targetTank, posData.v3Pos, posData.v3Rot);
								}
							}
						}
					}
				}
			}
		} else {
			//-----------------------------
			// 戦車が見つからなかった時
			//-----------------------------
		}
	}
	
	// Use this for exiting the trigger
	private void OnTriggerExit(UnityEngine.Collider i_Collider)
	{
		if (_bIsOff) {
			// トリガーOFF
			return;
		}
		
		// CharacterControllerのTriggerは無視
		if (i_Collider.GetType() == typeof(UnityEngine.CharacterController)) {
			return;
		}
		
		// 戦車IDを取得する
		UnityEngine.Transform tfTank = GetTank(i_Collider);
		Tank targetTank = tfTank.GetComponent<Tank>();
		if (targetTank != null) {
			//-----------------------------
			// 戦車が見つかった時
			//-----------------------------
			foreach (Tank cnt in _listTankEnter) {
				if(cnt._iTankId == targetTank._iTankId && cnt._eTankSide == targetTank._eTankSide)  {
					// The loop breaks right after removing, so enumeration never continues over
					// the changed list.
					_listTankEnter.Remove(cnt);
					break;
				}
			}
			return;
		} else {
			//-----------------------------
			// 戦車が見つからなかった時
			//-----------------------------
		}
	}
	
	// 接触したオブジェクトから戦車を検索する
	public UnityEngine.Transform GetTank(UnityEngine.Collider i_Collider)
	{
		// Returns the collider's grandparent, its parent if it has only one level above it, or its
		// own transform if it has no parent.
		UnityEngine.Transform tf = i_Collider.gameObject.transform;
		if (tf.parent != null) {
			// 戦車１の親検索
			tf = tf.parent;
		}
		if (tf.parent != null) {
			// 戦車２の親検索
			tf = tf.parent;
		}
		
		return tf;
	}

	// プロテクトメンバ変数
	protected int _iOutPosIndex = -1;
	protected bool _bCheckEnterSpeed;
	protected float _fMaxEnterSpeed;
	protected bool _bIsOff;
	protected int _iTankSide_Warp;
	protected float _fInSpeed_Warp;
}
