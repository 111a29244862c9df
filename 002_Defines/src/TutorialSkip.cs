/*
 * Skip click handler whose body is empty, so clicking does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialSkip : MonoBehaviour
{
    public void OnClickSkip()
    {
    }
}
