/*
 * Forwards a completed click to the UI page that was current at Start, cast to IButtonHandler, and
 * passes this GameObject. OnMouseUpAsButton fires only when both the press and the release land on
 * this collider.
 */
using UnityEngine;
using GameApp;
using GameCore.Managers;

public class ButtonHandlerComponent 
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

    void OnMouseUpAsButton()
    {
        _buttonHandler.ExecuteButton(gameObject);
    }
    #endregion
}
