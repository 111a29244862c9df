/*
 * Sets the interactable flag of the Button or Toggle on the given GameObject. With IsActive left
 * at its default, the control is disabled.
 */
using UnityEngine;
using UnityEngine.UI;     // ★普通のスプライトやテキスト用

public class DemonstrationsFunctionsLimitMgr{

	public enum ObjectType{
		Button=0,
		Toggle=1
	}

	public static void DemonstartaionsLimit(GameObject go,ObjectType objectType,bool IsActive = false){
		switch(objectType){
			case ObjectType.Button:
				go.GetComponent<UnityEngine.UI.Button> ().interactable = IsActive;
				break;
			case ObjectType.Toggle:
				go.GetComponent<UnityEngine.UI.Toggle> ().interactable = IsActive;
				break;
		}
	}
}
