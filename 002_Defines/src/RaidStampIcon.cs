using UnityEngine;
using UnityEngine.UI;
using ga.util;

public class RaidStampIcon : MonoBehaviour 
{
	public Image _imgIcon;


	[HideInInspector] public string _strImgName;


	[HideInInspector] public RaidStamp _raidStamp;



	public void OnClickRaidStampIcon()
	{
		//인게임 플레이어 이름 Set	하고 몽땅을 플레이 시키고 몽땅을 off 시킨다

		string strPlayerName = SharedData.stPlayer.strName;
		// Shows the stamp under the local player's name, then closes the picker.
		SBattle._this._uiAttack._playRaidStampMgr.PlayStampIcon( _strImgName, _imgIcon.sprite, strPlayerName );

		// true starts the 60-second button cooldown.
		_raidStamp.OnClickRaidStampBtn(true);

		Singleton<BattleNetManager>.instance.AddLog_RaidStamp(_strImgName);
	}
}
