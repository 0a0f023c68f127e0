using UnityEngine;

/// <summary>
/// New tooth: the place it returns to.
/// </summary>
public class TeethComponent : MonoBehaviour
{
    public Vector3 startPosition;
}
