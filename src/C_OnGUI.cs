/*
 * An immediate-mode test panel whose buttons call the ad, reward, toast and quit methods. Button
 * rectangles are fractions of the screen size captured once in Start, so a later change of
 * resolution or orientation does not move them. Rows sit at height fractions 0.05, 0.22, 0.39,
 * 0.56 and 0.72, and each button is 15% of the width and height.
 */
using UnityEngine;
using NorraRen;

public class C_OnGUI : MonoBehaviour
{
    #region Data
    Vector2 m_sizeScreen;
    #endregion
    #region Methods
    // Use this for initialization
    void Start()
    {
        m_sizeScreen = new Vector2(Screen.width, Screen.height);
    }

    void OnGUI()
    {
        // Example: on a 1000x600 screen, this button spans x 100–250 and y 30–120.
        if (GUI.Button(new Rect(m_sizeScreen.x * 0.1f, m_sizeScreen.y * 0.05f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "Inter_Show"))
        {
            C_ManagerDradetec.f_InterShow();
        }

        if (GUI.Button(new Rect(m_sizeScreen.x * 0.28f, m_sizeScreen.y * 0.05f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "Banner_Show"))
        {
            C_ManagerDradetec.f_AdsBannerHide(false);
        }


        if (GUI.Button(new Rect(m_sizeScreen.x * 0.44f, m_sizeScreen.y * 0.05f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "Banner_Hide"))
        {
            C_ManagerDradetec.f_AdsBannerHide(true);
        }

        if (GUI.Button(new Rect(m_sizeScreen.x * 0.1f, m_sizeScreen.y * 0.22f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "Reward_Init"))
        {
            // The reward buttons call a C_Reward on this same GameObject, so one must be attached.
            // Its f_Init subscribes only once because its guard flag is static.
            gameObject.GetComponent<C_Reward>().f_Init();
        }

        if (GUI.Button(new Rect(m_sizeScreen.x * 0.28f, m_sizeScreen.y * 0.22f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "Reward_Load"))
        {
            gameObject.GetComponent<C_Reward>().f_Load();
        }
        if (GUI.Button(new Rect(m_sizeScreen.x * 0.44f, m_sizeScreen.y * 0.22f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "Reward_Show"))
        {
            gameObject.GetComponent<C_Reward>().f_Show("key_1", 1);
        }

        if (GUI.Button(new Rect(m_sizeScreen.x * 0.1f, m_sizeScreen.y * 0.39f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "---"))
        {
        }

        if (GUI.Button(new Rect(m_sizeScreen.x * 0.1f, m_sizeScreen.y * 0.56f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "Toast"))
        {
            C_ManagerDradetec.f_ToastShow("test message", 1);
        }
        if (GUI.Button(new Rect(m_sizeScreen.x * 0.1f, m_sizeScreen.y * 0.72f, m_sizeScreen.x * 0.15f, m_sizeScreen.y * 0.15f), "App quit"))
        {
           
            C_ManagerDradetec.f_AppExitTry();
        }
    }
    #endregion
}
