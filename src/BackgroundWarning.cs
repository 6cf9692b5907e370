/*
 * Fades this object's material alpha up toward about 0.6 while shown and down toward zero while
 * hidden, at 1.5 alpha per second, and SetBackground switches the target and turns the collider on
 * only while shown.
 */
using UnityEngine;

public class BackgroundWarning : MonoBehaviour
{

    bool showBackground;
    Color color;

    // Use this for initialization
    void Start()
    {
        // Cached copy of the colour; Update edits this copy and writes it back, so alpha changes
        // add up across frames.
        color = GetComponent<Renderer>().material.color;
    }

    // Update is called once per frame
    void Update()
    {
        if (showBackground)
        {
            if (GetComponent<Renderer>().material.color.a < 0.6f)
            {
                // At 60 fps each frame adds about 0.025, and the check comes before the add, so
                // alpha can end slightly above 0.6.
                color.a += Time.deltaTime * 1.5f;
                GetComponent<Renderer>().material.color = color;
            }
        }

        if (!showBackground)
        {
            if (GetComponent<Renderer>().material.color.a > 0.0f)
            {
                color.a -= Time.deltaTime * 1.5f;
                GetComponent<Renderer>().material.color = color;
            }
        }
    }

    public void SetBackground(bool newValue)
    {
        showBackground = newValue;
        if (showBackground)
        {
            gameObject.GetComponent<Collider>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
}
