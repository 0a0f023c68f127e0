using UnityEngine;

/// <summary>
/// Collision part of the dent clip: remembers the bad tooth part it touches.
/// </summary>
public class DentClipComponent : MonoBehaviour
{
    private const string BAD_TOOTH_PART = "BadToothPart";

    public GameObject badToothPart;
    public bool canReturn = true;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == BAD_TOOTH_PART)
            badToothPart = collider.gameObject;
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.name == BAD_TOOTH_PART)
            badToothPart = null;
    }
}
