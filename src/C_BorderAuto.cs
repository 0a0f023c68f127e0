/*
 * On Awake, snaps this object to the screen edge or corner chosen by my_position, using the main
 * camera to turn screen extents into world coordinates. The right-edge x comes from the screen
 * width and the top y from the screen height. The left and bottom values are their negations,
 * except in MiddleLeft, which converts the screen origin directly. Negating an edge only gives the
 * opposite edge when the camera is centred on the world origin. Z is always kept.
 */
using UnityEngine;

public class C_BorderAuto : MonoBehaviour
{
    #region Data
    public TextAnchor my_position;
    #endregion
    #region Methods
    private void Awake()
    {
        switch (my_position)
        {
            case TextAnchor.LowerLeft:
                // Example: if (width,0,0) maps to world x = 5 and (0,height,0) maps to world y =
                // 3, LowerLeft places the object at (-5, -3).
                transform.position = new Vector3(-Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x, -Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, transform.position.z);
                break;
            case TextAnchor.LowerCenter:
                transform.position = new Vector3(0, -Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, transform.position.z);
                break;
            case TextAnchor.LowerRight:
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x, -Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, transform.position.z);
                break;
            case TextAnchor.MiddleLeft:
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.zero).x, transform.position.y, transform.position.z);
                break;
            case TextAnchor.MiddleCenter:
                // The centre cases set the axis to 0 instead of converting, which also relies on
                // the camera sitting at the origin; MiddleCenter keeps the current y.
                transform.position = new Vector3(0, transform.position.y, transform.position.z);
                break;
            case TextAnchor.MiddleRight:
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x, transform.position.y, transform.position.z);
                break;
            case TextAnchor.UpperLeft:
                transform.position = new Vector3(-Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x, Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, transform.position.z);
                break;
            case TextAnchor.UpperCenter:
                transform.position = new Vector3(0, Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, transform.position.z);
                break;
            case TextAnchor.UpperRight:
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x, Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, transform.position.z);
                break;
            default:
                transform.position = Vector3.zero;
                break;
        }
    }
    #endregion
}
