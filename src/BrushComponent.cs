using UnityEngine;

/// <summary>
/// Pointer of a toothbrush; set while the brush is held.
/// </summary>
public class BrushComponent : MonoBehaviour
{
    public bool isInHand;
}
