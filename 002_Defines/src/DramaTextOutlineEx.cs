using UnityEngine;

/// <summary>
/// Marks a drama text object as drawn with an outline; added by the LWF text renderer.
/// </summary>
public class DramaTextOutlineEx : MonoBehaviour
{
}
