using UnityEngine;

/// <summary>
/// Braces tool: held flag and the place it returns to.
/// </summary>
public class BrecketComponent : MonoBehaviour
{
    public bool isInHand;
    public Vector3 startPosition;
}
