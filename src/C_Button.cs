using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// When f_Click is called, the button shrinks to m_scalePress for 0.13 seconds, returns to full
/// scale, then runs the action for its type. An exit button asks for quit confirmation and a rate
/// button opens the store page. A site button disables and hides itself in Start.
/// </summary>
public class C_Button : MonoBehaviour
{

    #region ENUM
    /// <summary>
    /// TypeBut
    /// </summary>
    public enum TypeBut
    {
        butExit, butRate, butSite
    }
    #endregion

    #region Data
    public TypeBut me_typeBut;
    public float m_scalePress = 0.89f;
    #endregion

    #region Methods

    /// <summary>
    /// Returns the type at once; the action runs only after the delay. The coroutine is started by
    /// name, so renaming Click breaks this call.
    /// </summary>
    public TypeBut f_Click()
    {
        StartCoroutine("Click");
        return me_typeBut;
    }

    IEnumerator Click()
    {
        transform.localScale = new Vector3(m_scalePress, m_scalePress, 1);
        yield return new WaitForSeconds(0.13f);
        transform.localScale = Vector3.one;
        f_ButClick();
    }
    /// <summary>
    /// Click on button
    /// </summary>
    private void f_ButClick()
    {
        if (me_typeBut == TypeBut.butExit)
        {
            C_ManagerDradetec.f_AppExitTry();
        }
        else if (me_typeBut == TypeBut.butRate)
        {
            C_ManagerDradetec.f_GoTo_Rate();
        }
        else if (me_typeBut == TypeBut.butSite)
        {

        }
    }

    public void Start()
    {
        Debug.logger.Log("me_typeBut= " + me_typeBut);
        if (me_typeBut == TypeBut.butSite)
        {
            enabled =false;
            gameObject.SetActive(false);
        }
    }
    #endregion
}
