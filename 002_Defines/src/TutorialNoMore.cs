/*
 * Toggle callback whose body is empty, so toggling changes nothing.
 */
using UnityEngine;

public class TutorialNoMore : MonoBehaviour
{
	public void OnToggleNoMore()
	{
	}
}
