/*
 * Picks two of four animal buttons to show and keeps the pair in a static list across calls, so
 * each new pair replaces only the animal the player chose. The first call draws two different
 * indices from 0–3 at random. Later calls drop the index equal to m_indexActive, keep the other
 * one, and draw a replacement that is neither. f_SetIndexActive must record the choice before the
 * next f_Show.
 */
using UnityEngine;
using System;

public class C_AnimalSelected : MonoBehaviour
{
    #region Data

    private static System.Collections.Generic.List<int> ml_index = new System.Collections.Generic.List<int>();

    public static int m_indexActive;

    [SerializeField]
    private ChooseButtonComponent[] mmh_animals;
    #endregion
    #region MyRegion

    public void f_Show()
    {
        if (ml_index.Count == 0)
        {
            System.Collections.Generic.List<int> index = new System.Collections.Generic.List<int>
           {
               0,1,2,3
           };
            do
            {
                int indexR = UnityEngine.Random.Range(0, index.Count);
                ml_index.Add(index[indexR]);
                index.RemoveAt(indexR);
            } while (ml_index.Count < 2);

            f_ShowAnimals();
        }
        else
        {
            // If m_indexActive is not in the pair, activeIndex stays 0 and the first entry is the
            // one removed.
            int activeIndex = 0;
            for (int i = 0; i < ml_index.Count; i++)
            {
                if (ml_index[i] == m_indexActive)
                {
                    activeIndex = i;
                    break;
                }
            }
            ml_index.RemoveAt(activeIndex);
            System.Collections.Generic.List<int> index = new System.Collections.Generic.List<int>();
            // Example: with pair {2,0} and choice 2, the list becomes {0}, the candidates are 1
            // and 3, and the new pair is 0 plus one of those.
            for (int i = 0; i < 4; i++)
            {
                if (i != ml_index[0] && i != m_indexActive)
                    index.Add(i);
            }

            do
            {
                int indexR = UnityEngine.Random.Range(0, index.Count);
                ml_index.Add(index[indexR]);
                index.RemoveAt(indexR);
            } while (ml_index.Count < 2);

            f_ShowAnimals();
        }
    }

    private void f_ShowAnimals()
    {
        mmh_animals[0].f_Hide();
        mmh_animals[1].f_Hide();
        mmh_animals[2].f_Hide();
        mmh_animals[3].f_Hide();
        mmh_animals[ml_index[0]].f_Show();
        mmh_animals[ml_index[1]].f_Show();
    }

    /// <summary>
    /// save selected animal
    /// </summary>
    /// <param name="_indexActive"></param>
    public void f_SetIndexActive(int _indexActive)
    {
        m_indexActive = _indexActive;
    }
    #endregion
}
