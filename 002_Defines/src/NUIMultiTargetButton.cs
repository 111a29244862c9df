/*
 * A Button that applies its state colour to every MaskableGraphic beneath it instead of only to
 * its target graphic. On each state change it rebuilds the list of descendant graphics, picks the
 * ColorBlock colour for the new state and cross-fades each graphic to that colour times
 * colorMultiplier. Graphics that carry NUIExptionTransition are skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NUIMultiTargetButton : Button
{

    protected List<MaskableGraphic> _listChild = new List<MaskableGraphic>();

    /// <summary>
    /// Walks depth first and adds only the descendants of tr, not tr itself.
    /// </summary>
    private void GetChildRecursive(ref List<MaskableGraphic> list, Transform tr)
    {
        foreach (Transform child in tr)
        {
            MaskableGraphic comp = child.GetComponent<MaskableGraphic>();
            if (null != comp)
            {
                list.Add(comp);
            }
            GetChildRecursive(ref list, child);
        }
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        base.DoStateTransition(state, instant);

        // Rebuilt on every transition, so children added or removed since the last one are picked
        // up.
        _listChild.Clear();
        GetChildRecursive( ref _listChild, transform );

        Color tintColor;
        switch (state)
        {
            case Selectable.SelectionState.Normal:
                tintColor = colors.normalColor;
                break;
            case Selectable.SelectionState.Highlighted:
                tintColor = colors.highlightedColor;
                break;
            case Selectable.SelectionState.Pressed:
                tintColor = colors.pressedColor;
                break;
            case Selectable.SelectionState.Disabled:
                tintColor = colors.disabledColor;
                break;
            default:
                // Any state not listed above tints to black.
                tintColor = Color.black;
                break;
        }

        for ( int i = 0; i < _listChild.Count; i++ )
        {
            NUIExptionTransition trans = _listChild[i].GetComponent<NUIExptionTransition>();
            if( null != trans) {
	            continue;
            }

            // The fade is zero when instant and otherwise fadeDuration; it ignores time scale and
            // also fades alpha.
            _listChild[i].CrossFadeColor(tintColor * colors.colorMultiplier, instant ? 0f : colors.fadeDuration, true, true);
        }
    }

}
