/*
 * Shows one entry from each of two parallel object arrays by toggling renderers, so that only the
 * index passed to SetNum is visible in each array.
 */
using UnityEngine;

public class BarScrollScript : MonoBehaviour
{
    public GameObject[] m_arrTextScroll;
    public GameObject[] m_arrOnBarScroll;

    void    SetNum(int iSet)
    {
        if (0 >= iSet)
        {
            iSet = 0;
        }
        
        // The index is clamped only against the text array's length and then used for both arrays.
        // With an empty text array it becomes -1, and every renderer is switched off.
        if (m_arrTextScroll.Length <= iSet)
        {
            iSet = m_arrTextScroll.Length - 1;
        }
        
        for(int i = 0; i < m_arrTextScroll.Length; i++)
        {
            if (i == iSet)
            {
                m_arrTextScroll[i].renderer.enabled = true;
            }
            else
            {
                m_arrTextScroll[i].renderer.enabled = false;   
            }
        }
        
        for(int j = 0; j < m_arrOnBarScroll.Length; j++)
        {
            if (j == iSet)
            {
                m_arrOnBarScroll[j].renderer.enabled = true;
            }
            else
            {
                m_arrOnBarScroll[j].renderer.enabled = false;
            }   
        }
    }
}
