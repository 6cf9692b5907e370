/*
 * Keeps pairs of toggle objects for inverting the X and Y axes in step with the "InvertX" and
 * "InvertY" preferences, stored as 1 or -1.
 */
using UnityEngine;

public class InvertXYTogglePref : MonoBehaviour {
    public int invertX;
    public int invertY;
    public int indexX;
    public int indexY;
    public GameObject[] togglesX;
    public GameObject[] togglesY;
    public bool isX;
    public bool isY;
    
    void Start() {
        if(isX)
        {
            // Turns the stored value into a toggle index: 1 gives toggle 0, and any negative
            // value, such as -1, gives toggle 1.
            int temp = invertX - 1;
            if(invertX < 0)
            {
                temp = 1;
            }

            // isX and isY decide which of the two axis groups this component drives at start.
            for (int i = 0; i < togglesX.Length; i++)
            {
                if (i != temp)
                {
                    togglesX[i].SetActive(false);
                }
            }
            togglesX[temp].SetActive(true);
        }
        if (isY)
        {
            // Same mapping as for X: invertY 1 shows toggle 0, and a negative value shows toggle
            // 1.
            int temp = invertY - 1;

            if (invertY < 0)
            {
                temp = 1;
            }

            for (int i = 0; i < togglesY.Length; i++)
            {
                if (i != temp)
                {
                    togglesY[i].SetActive(false);
                }
            }
            togglesY[temp].SetActive(true);
        }
    }

    public void OnSelectX()
    {
        // The next toggle comes from the indexX field; wrapping to 0 stores 1, and any other
        // toggle stores -1, which matches the mapping used in Start.
        int tempIndex = indexX + 1;

        if (tempIndex > (togglesX.Length - 1))
        {
            tempIndex = 0;
            invertX = 1;
        }
        else
        {
            invertX = -1;
        }

        // Hides every X toggle except the chosen one, then shows it.
        for (int i = 0; i < togglesX.Length; i++)
        {
            if (i != tempIndex)
            {
                togglesX[i].SetActive(false);
            }
        }
        togglesX[tempIndex].SetActive(true);
        // Saved right away so the choice is kept even if the app closes.
        PlayerPrefs.SetInt("InvertX", invertX);
        PlayerPrefs.Save();
    }

    public void OnSelectY()
    {
        // Same stepping as OnSelectX: with two toggles and indexY 1, tempIndex wraps to 0 and
        // invertY becomes 1.
        int tempIndex = indexY + 1;

        if (tempIndex > (togglesY.Length - 1))
        {
            tempIndex = 0;
            invertY = 1;
        }
        else
        {
            invertY = -1;
        }

        for (int i = 0; i < togglesY.Length; i++)
        {
            if (i != tempIndex)
            {
                togglesY[i].SetActive(false);
            }
        }
        togglesY[tempIndex].SetActive(true);
        // Only invertY changes here; the X preference is left as it is.
        PlayerPrefs.SetInt("InvertY", invertY);
        PlayerPrefs.Save();
    }
}
