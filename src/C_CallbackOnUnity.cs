/*
 * Prints any string passed to f_OnUnity, with a fixed prefix.
 */
using UnityEngine;

public class C_CallbackOnUnity : MonoBehaviour
{
    public void f_OnUnity(string _data)
    {
        print("f_OnUnity ->" + _data);
        
    }
}
