/*
 * Pairs one wheel menu cell's RectTransform with a stored position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SimpleJSON;

public class MENU_WHEEL
{
    public RectTransform rtCell;
    public Vector3 vec3Pos;
}
