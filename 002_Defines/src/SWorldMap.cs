using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

/// <summary>
/// World map screen: lists the player's bases, and moving to one is asked of the server with
/// BaseUpdate. Each base button is named "base" + its base id. When the server agrees, the chosen
/// base becomes the player's and home opens; a new player's first choice (tutorial step 8, as STitle
/// reads it) goes on to drama 3 first, whose end opens home.
/// </summary>
public class SWorldMap : NUIGameScene
{
	public static SWorldMap _this { get; protected set; }

	public Text _txtBaseName;

	private int _iSelectBaseId = 0;

	protected override void Awake()
	{
		_this = this;
		base.Awake();
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		_iSelectBaseId = SharedData.stPlayer.iBaseId;
		SetBaseName(_iSelectBaseId);

		// One button per base the player has, named after its id.
		for (int i = 0; i < SharedData.stBaseList.listBaseId.Count; ++i)
		{
			int iBaseId = SharedData.stBaseList.listBaseId[i].iBaseId;
			Transform trBase = transform.FindChild("base" + iBaseId);
			if (null != trBase)
				trBase.gameObject.SetActive(true);
		}

		Loading.HideSpin(false);
	}

	private void SetBaseName(int iBaseId)
	{
		AppUI.SetText(_txtBaseName, TextManager.Get(iBaseId, TextManager.E_TYPE.BASEMENT));
	}

	/// <summary>
	/// A tap on a base button: the id is read from the button's name.
	/// </summary>
	public void OnClickBase(RectTransform rt)
	{
		int iBaseId = int.Parse(Regex.Replace(rt.name, "[^0-9]", string.Empty));
		if (null == SharedData.stBaseList.listBaseId.Find(st => st.iBaseId == iBaseId))
			return;

		_iSelectBaseId = iBaseId;
		SetBaseName(iBaseId);

		Loading.ShowSpin(false);
		ProtoHandler._this.ReqBaseUpdate(iBaseId);
	}

	public void ResBaseUpdate()
	{
		SharedData.stPlayer.iBaseId = _iSelectBaseId;
		Loading.HideSpin(false);
		if (SharedData.iTutorialSequence < (int)Defines.E_TUTORIAL_SEQ.S9_DRAMA_VOICEROID)
			App.sceneManager.ChangeScene("SDrama", true, 3, Defines.E_EPISODE_TYPE.STORY);
		else
			App.sceneManager.ChangeScene("SBase", true);
	}
}
