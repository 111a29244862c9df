/*
 * Empty marker; NUIMultiTargetButton skips tinting any graphic that carries it.
 */
using UnityEngine;

public class NUIExptionTransition : MonoBehaviour {
}
