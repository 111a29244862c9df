using UnityEngine;

/// <summary>
/// Removes itself as soon as it wakes, so it never runs.
/// </summary>
public class TestTutorialPlayer : MonoBehaviour
{
    void Awake()
    {
        // remove Test Code
        DestroyObject(this);
    }
}
