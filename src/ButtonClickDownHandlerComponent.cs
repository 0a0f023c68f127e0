/*
 * Forwards a mouse press on this object's collider to the UI page that was current at Start, cast
 * to IButtonHandler, and passes this GameObject as the pressed button.
 */
using UnityEngine;
using GameApp;
using GameCore.Managers;

public class ButtonClickDownHandlerComponent 
    : MonoBehaviour
{
    #region data

    private IButtonHandler _buttonHandler;

    #endregion
    #region mono

    void Start ()
    {
        _buttonHandler = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IButtonHandler;
    }
	
	void Update ()
    {
	
	}
    #endregion
    #region events

    void OnMouseDown()
    {
        _buttonHandler.ExecuteButton(gameObject);
    }
    #endregion
}
