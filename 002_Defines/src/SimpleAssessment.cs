/*
 * Unity component with a public Init method whose body is empty.
 */
using UnityEngine;

public class SimpleAssessment : MonoBehaviour
{
    public void Init()
    {
    }
}
