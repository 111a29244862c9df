using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The vertical list of the raid reward, fuel and debug lists: cells stacked top to bottom and
/// recycled as they scroll, as NUIListViewVertical does.
/// </summary>
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(Image))]
public class NUIListViewRaidReward : NUIListViewVertical
{
}
