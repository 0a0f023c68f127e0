using UnityEngine;

/// <summary>
/// On each left-button press, casts a ray up to 15 units from the main camera through the cursor
/// and clicks the C_Button on a hit collider tagged "but".
/// </summary>
public class C_Buttons : MonoBehaviour
{
    #region Data    
    private RaycastHit m_hit;
    #endregion

    #region Methods
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out m_hit, 15) && m_hit.collider.CompareTag("but"))
            {
                m_hit.collider.GetComponent<C_Button>().f_Click();
            }
        }
    }
    #endregion
}
