/*
 * Takes an optional character image id from the first PreStart parameter and remembers the first
 * child BodyPart with _bHaveSound. SetSoundSlot forwards a slot number to that part, which then
 * gates its sprite animation on the sound.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class PrefabBodyParts : NUIBase {

	public static PrefabBodyParts _this {
		get;
		private set;
	}

	//声明图片image
	public int			_iCharImgId = 0;
	Image				_img;
	BodyPart _bodyPartSound;
 
	//awake处理，执行程序最早点
	public override void Awake () {
		_this = this;
	}

	//开始游戏的参数处理及初始化执行区
	public override void PreStart(object[] aoParam) {
		if (null != aoParam && 0 < aoParam.Length)
			_iCharImgId = (int)aoParam[0];

		for (int i = 0; i < transform.childCount; i++)
		{
			BodyPart scriptBodyPart = transform.GetChild(i).GetComponent<BodyPart>();
			// Stops at the first matching child, so any later sound parts are ignored.
			if (scriptBodyPart._bHaveSound)
			{
				_bodyPartSound = transform.GetChild(i).GetComponent<BodyPart>();
				break;
			}
		}
	}

	public override void Update () {
	}

	public void SetSoundSlot(int iUnitSoundSlot)
	{
		if (null != _bodyPartSound)
			_bodyPartSound._iUnitSoundSlot = iUnitSoundSlot;
	}
}
