/// <summary>
/// Plays a drop effect where an item fell, waits, credits the item count to the battle header, then
/// plays a pickup effect on the grade's UI slot and destroys itself. InitBattleDropItem must run
/// before Start, because Start places the object at the stored position and begins the state
/// sequence: eStartDelay, eDrop (3 s), eUIFlash (2 s), then eEnd. Update advances the state machine
/// once per frame, and the timer is reset at each change.
/// </summary>
public class BattleDropItem : UnityEngine.MonoBehaviour
{
	public void InitBattleDropItem(int iGrade, int iCount, UnityEngine.Vector3 vDropPos)
	{
		_iGrade = iGrade;
		_iCount = iCount;
		_vDropPos = vDropPos;
	}

	private void Start()
	{
		// Applied as localPosition, so the stored position is taken relative to the parent the
		// manager assigns.
		base.gameObject.transform.localPosition = _vDropPos;

		_curState = eBattleDropItemState.eStartDelay;
		_fTempTime = 0f;
		
		return;		
	}
	
	private void Update ()
	{
		// A count of 0 or less freezes the item in its first state, so it is never credited or
		// destroyed.
		if(_iCount <= 0)
		{
			return;
		}

		if (_curState == eBattleDropItemState.eStartDelay)
		{
			string strEffectName = string.Empty;

			// Grades 1 to 4 each have their own drop effect.
			if (_iGrade == 1)
			{
				strEffectName = "Item_Drop_L";
			}
			else
			{
				if (_iGrade == 2)
				{
					strEffectName = "Item_Drop_HR";
				}
				else
				{
					if (_iGrade == 3)
					{
						strEffectName = "Item_Drop_R";
					}
					else
					{
						if (_iGrade == 4)
						{
							strEffectName = "Item_Drop_N";
						}
					}
				}
			}
			
			_iCurEffetSlot = ga.util.SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, false, base.gameObject, 1f, false, false);
			
			_curState = eBattleDropItemState.eDrop;
			_fTempTime = 0f;
		}
		else
		{
			if (_curState == eBattleDropItemState.eDrop)
			{
				_fTempTime += UnityEngine.Time.deltaTime;
				
				// After 3 s the count is credited whether or not the manager's UI is active; that
				// flag only gates the pickup effect and sound.
				if (_fTempTime >= 3f)
				{
					if(SBattle._this._dropItemMgr.IsCurrentActive())
					{
						UnityEngine.GameObject tempItemParentObject = null;
						if(_iGrade == 1)
						{
							tempItemParentObject = SBattle._this._dropItemMgr._goDropItemUI1;
						}
						else
						{
							if(_iGrade == 2)
							{
								tempItemParentObject = SBattle._this._dropItemMgr._goDropItemUI2;
							}
							else
							{
								if(_iGrade == 3)
								{
									tempItemParentObject = SBattle._this._dropItemMgr._goDropItemUI3;
								}
								else
								{
									// Any grade other than 1 to 3 uses the fourth slot.
									tempItemParentObject = SBattle._this._dropItemMgr._goDropItemUI4;
								}
							}
						}
						
						_iCurEffetSlot = ga.util.SingletonMono<EffectManager>.instance.PlayEffect("Item_Get_N", false, tempItemParentObject, 1f, false, false);
						
						ga.util.SingletonMono<SoundManager>.instance.Play(76067, null, false, -1, false, false, 0, 0f, null, false);
					}

					_fTempTime = 0f;
					_curState = eBattleDropItemState.eUIFlash;
					SBattle._this._uiHeader.AddDropItemCount(_iGrade, _iCount);
				}
			}
			else
			{
				if (_curState == eBattleDropItemState.eUIFlash)
				{
					_fTempTime += UnityEngine.Time.deltaTime;
					
					if (_fTempTime >= 2f)
					{
						_fTempTime = 0f;
						_curState = eBattleDropItemState.eEnd;
					}
				}
				else
				{
					if (_curState == eBattleDropItemState.eEnd)
					{
						// Destruction comes on the frame after eUIFlash ends, since each Update
						// handles only one state.
						UnityEngine.Object.Destroy(base.gameObject);
					}
				}
			}
		}
	}

	public enum eBattleDropItemState
	{
		eNone,
		eStartDelay,
		eDrop,
		eUIFlash,
		eEnd
	}

	protected int _iGrade;

	protected int _iCount;

	protected UnityEngine.Vector3 _vDropPos;

	private BattleDropItem.eBattleDropItemState _curState;

	protected float _fTempTime;

	protected int _iCurEffetSlot;
}
