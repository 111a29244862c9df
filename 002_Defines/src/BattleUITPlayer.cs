/*
 * Builds and drives the column of player tank thumbnails in battle. Init asks the tank manager for
 * player tanks in reverse order. It reuses the scene's thumb prefab for tank id 0 and clones it
 * for the others, stacking each one 117 units lower per id. It then fills empty slots up to five
 * with empty-frame objects. Update shows or hides balloons by battle state and turns the 3D
 * camera. OnToggle, OnPointerSwipe and SetBattleUI keep _tankSelect and _selTankList in step with
 * the thumb toggles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ga.util;

public class BattleUITPlayer : NUIBaseScene
{
	[HideInInspector]
	public Tank _tankSelect;
	protected List<Thumb> _listThumb;

	//불릿 UI: 
	public BattleBuffInfo _buffInfo;

	public List<Tank> _selTankList = new List<Tank>();

	public GameObject _goThumbPrefab;
	public GameObject _goThumbEmptyPrefab;
	public ToggleGroup _toggleGroup;

	protected override void Awake()
	{
		base.Awake();
		_listThumb = new List<Thumb>();
	}

	public void Init()
	{
		GameObject goROot = GameObject.Find("UIPlayer");

		BattleTankManager tankManager = SingletonMono<BattleTankManager>.instance;

		List<Tank> tanks = tankManager.GetTankList( Defines.E_TANK_SIDE.PLAYER );
		if( tanks != null )
		{
			Transform transformFrame = null;
			
			for( int i=tanks.Count-1; i>= 0; i-- )
			{
				// Tanks whose IsPlayerTank is false get no thumbnail and are not added to
				// _listThumb.
				if(tanks[i].IsPlayerTank() == false)
				{
					continue;
				}
				
			    int cur_idx = tanks[i]._iTankId;
				Thumb thumb = null;
				
				// Id 0 uses the prefab object itself, moved by zero, and starts as the selected
				// tank with its check mark on. Example: id 2 gets a clone named T3, moved down 234
				// units, with frame sprite chr_frame3.
				if(cur_idx == 0)
				{
					_goThumbPrefab.name = "T" + (cur_idx+1);
					_goThumbPrefab.transform.Translate(0,-117* cur_idx,0);
					transformFrame = _goThumbPrefab.transform.FindChild("FrameGroup/Frame");
					thumb = _goThumbPrefab.GetComponent<Thumb>();
					_tankSelect = tanks[ i ];
					thumb._imgCheckMark.enabled = true;
				}
				else
				{
					GameObject go = Instantiate( _goThumbPrefab ) as GameObject;
					go.name = "T" + (cur_idx+1);
					// Passing false keeps the clone's local transform values as copied from the
					// prefab when it is placed under UIPlayer.
					go.transform.SetParent( goROot.transform, false );
					go.transform.Translate(0,-117* cur_idx,0);
					transformFrame = go.transform.FindChild( "FrameGroup/Frame" );
					thumb = go.GetComponent<Thumb>();
					thumb._imgCheckMark.enabled = false;
					

				}
				
				thumb.Init( tanks[ i ], cur_idx+1 );
				thumb.AddListener_ValueChanged( OnToggle );
				thumb.SetOrderOnOff( false );
				thumb.SetBattleVoice();
				
				_listThumb.Add( thumb );

				Image im = transformFrame.GetComponent<Image>();
				im.sprite = (Sprite)Resources.Load( string.Format("img/battle/chr_frame{0}", cur_idx+1), typeof(Sprite) );

				//불릿 UI
				Transform trfAsist = thumb.transform.FindChild("buffgroup");
				TankBuffGroup buffGroup = trfAsist.gameObject.GetComponent<TankBuffGroup>();
				buffGroup.InitTankBuffGroup( tanks[i] );
				//불릿 UI End
			}
			
			
			Tank tank = null;

			// playertanks counts the thumbs made above, and playeridx counts the empty slots found
			// so far.
			int playertanks = _listThumb.Count; 
			int playeridx = 0;
			for(int i=0; i < 5; i++)
			{
				// Slots 0 to 4 are checked, and a null tank marks an empty slot.
				tank = tankManager.GetTankIdx(i);
				if( tank == null)
				{
					// When five minus the thumb count is the number of empty slots, this picks the
					// last one. Every clone is then copied before the empty prefab itself is
					// moved. Example: thumbs for slots 0 to 2 give a target of 1, so slot 3 clones
					// and slot 4 reuses the prefab.
					if(playeridx == 4-playertanks)
					{
						_goThumbEmptyPrefab.name  = "T_Empty"+(i+1);
						_goThumbEmptyPrefab.transform.Translate(0,-117* i,0);
						_goThumbEmptyPrefab.SetActive( true );
						
						transformFrame = _goThumbEmptyPrefab.transform.FindChild( "Frame" );
						
					}
					else 
					{
						
						GameObject go = Instantiate( _goThumbEmptyPrefab ) as GameObject;
						go.name  = "T_Empty"+(i+1);
						go.transform.SetParent( goROot.transform, false );
						go.transform.Translate(0,-117* i,0);
						go.SetActive( true );
						
						transformFrame = go.transform.FindChild( "Frame" );
					}
					
					Image im = transformFrame.GetComponent<Image>();
					im.sprite = (Sprite)Resources.Load( string.Format("img/battle/chr_frame{0}", i+1), typeof(Sprite) );
					playeridx++;

				}
			}
		}

		//버프UI (Prefab Bullet_Char과 밸런스)
		_buffInfo.transform.SetAsLastSibling();
	}
	
	public override void Update()
	{
		// Balloons show during ATTACK and the fades and hide during COMMAND. Other states leave
		// them as they are.
		if( SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.ATTACK  || 
		    SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.FADE_IN ||
		    SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.FADE_OUT
		   )
		{
			//Reserve Balloon add: 전투에 들어왔을 때 처리
			if( Singleton<GameManager>.instance.HasBattle_ReserveBalloon() == true)
			{
				// The integer Random.Range excludes its upper bound, so this gives 0 to Count-1.
				// If adding there fails, the other thumbs are tried by tank id, skipping the value
				// already tried, until one succeeds.
				int randSelectTankIndex = UnityEngine.Random.Range(0 , _listThumb.Count);

				if( Singleton<GameManager>.instance.Battle_Add_ReservedBalloon( randSelectTankIndex ) == false )
				{
					for(int idx = 0; idx < _listThumb.Count ; ++idx)
					{
						if( randSelectTankIndex == _listThumb[idx]._tank._iTankId ) continue;

						if( Singleton<GameManager>.instance.Battle_Add_ReservedBalloon( _listThumb[idx]._tank._iTankId ) == true ) break;
					}
				}
			}

			for(int idx = 0; idx < _listThumb.Count ; ++idx)
			{
				_listThumb[idx]._imgBalloon.enabled = true;
				_listThumb[idx]._textBalloon.enabled = true;
				
				_listThumb[idx].UpdateBalloon();
			}
		}
		else if( SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.COMMAND )
		{
			for(int idx = 0; idx < _listThumb.Count ; ++idx)
			{
				_listThumb[idx]._imgBalloon.enabled = false;
				_listThumb[idx]._textBalloon.enabled = false;				
			}
		}

		//카메라 회전연출
		SBattle btl = SBattle._this;
		if (btl != null && btl._camera3D != null)
		{
			if (btl._camera3D._bAutoCamera == true)
			{
				// With _bTargetCamera set, the camera turns only while the target ring is in
				// eSelTarget. Otherwise it turns every frame toward the turret node's yaw, or the
				// body's yaw if there is no turret node.
				if (SBattle._bTargetCamera == true)
				{
					TankChaser.eTargetStateType targetState = btl._uiAttack._targetRing.GetCurrentTargetState();
					
					if (targetState == TankChaser.eTargetStateType.eSelTarget)
					{
						//자동회전시키기
						float currentY = (SBattle._this._SelectTank._goNodeTopRotate != null ? SBattle._this._SelectTank._goNodeTopRotate.transform.eulerAngles.y : SBattle._this._SelectTank.transform.eulerAngles.y);

						SBattle._this._camera3D.StartRotationDegreeY(currentY);
					}
				}
				else
				{
					float currentY = (SBattle._this._SelectTank._goNodeTopRotate != null ? SBattle._this._SelectTank._goNodeTopRotate.transform.eulerAngles.y : SBattle._this._SelectTank.transform.eulerAngles.y);
					SBattle._this._camera3D.StartRotationDegreeY( currentY );
				}
			}
		}
		//End
	}

	public void SetBattleUI( SBattle.E_ATTACK_COMMAND eType )
	{		
		// Each call starts with an empty multi-selection and turns on only the thumb of
		// _tankSelect.
		_selTankList.Clear();
		
		for( int i=0; i<_listThumb.Count; i++ )
		{
			Thumb thumb = _listThumb[ i ];
			thumb.SetBattleUI( eType, _tankSelect );
		}
		
		for( int i=0; i<_listThumb.Count; i++ )
		{
			Thumb thumb = _listThumb[ i ];
			if( thumb._tank == _tankSelect )
			{
				thumb._toggle.isOn = true;			
			}
			else
			{
				thumb._toggle.isOn = false;
			}
		}
	}

	public bool OnToggle( Toggle toggle )
	{
		Thumb thumb = toggle.GetComponent< Thumb >();
		// Init gave each thumb the tank id plus one, so this recovers the id. Example: T3 has
		// _iIdx 3, which gives idx 2.
		int idx = thumb._iIdx-1;
		
		if( toggle.isOn )
		{
			Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, idx );

			if(_tankSelect != tank)
			{
				SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_tap_chr , false );
			}

			// In single selection the tapped tank becomes the selected one. In multi selection it
			// joins the list once, taking on the selected tank's order if that order differs.
			if (SBattle._this._uiCommand.IsMultiSel == false)
			{
				_tankSelect = tank;
				SBattle._this.ChangeTank( idx );

			}
			else
			{
				if( _selTankList.Contains( tank ) == false ) 
				{
					_selTankList.Add( tank );
					
					BattleUICommand.OrderType cur_ordertype = SBattle._this._uiCommand.GetOrder( tank._iTankId );
					BattleUICommand.OrderType cur_selected_tank_ordertype = SBattle._this._uiCommand.GetOrder( _tankSelect._iTankId );
					
					if( cur_ordertype != cur_selected_tank_ordertype )
					{
						SBattle._this._uiCommand.SetOrder( tank._iTankId , cur_selected_tank_ordertype ,true );
					}
				}
			}

		}
		else 
		{
			// Unchecking in single selection leaves _tankSelect unchanged.
			if (SBattle._this._uiCommand.IsMultiSel == true)
			{
				Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER ,idx );
				if( _selTankList.Contains( tank ) == true ) _selTankList.Remove( tank);
			}
			
		}

		thumb.SetOrderOnOff( toggle.isOn );
		
		thumb._imgCheckMark.enabled  = toggle.isOn;

		return true;
	}

	
	public void OnPointerSwipe( Tank tank, Thumb thumb )
	{
		// Swipes matter only in multi selection, where they flip the toggle depending on whether
		// the tank is already in the list.
		if( SBattle._this._uiCommand.IsMultiSel == false ) return;

		if( _selTankList.Contains( tank ) == false ) 
		{
			thumb._toggle.isOn = true;

		}
		else
		{
			thumb._toggle.isOn  = false;
		}
	}
}
