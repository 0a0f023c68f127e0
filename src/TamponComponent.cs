using UnityEngine;

/// <summary>
/// Cotton tampon: the place it returns to.
/// </summary>
public class TamponComponent : MonoBehaviour
{
    public Vector3 startPosition;
}
