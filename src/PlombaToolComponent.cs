using UnityEngine;

/// <summary>
/// Gel on the filling tool's spoon; while set, the tool stays where it is dropped.
/// </summary>
public class PlombaToolComponent : MonoBehaviour
{
    public bool IsIgnoreEndOfDrag { get; set; }
}
