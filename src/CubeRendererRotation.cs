/*
 * Tilts this object each frame to follow MyInputManager's horizontal and vertical values, at 40
 * degrees per unit of input around the local y and x axes.
 */
using UnityEngine;

public class CubeRendererRotation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
	
	}

	// Update is called once per frame
	void Update ()
    {
        // Starting from the current angles keeps the z angle as it was.
        Vector3 newCubeRotation = transform.localEulerAngles;

        if (MyInputManager.MyInputHorizontal > 0.0f)
        {
            // Both nonzero branches use the same formula, so horizontal 0.5 gives 20 degrees and
            // -0.5 gives -20.
            newCubeRotation.y = 40.0f * MyInputManager.MyInputHorizontal;
            transform.localEulerAngles = newCubeRotation;
        }
        else if (MyInputManager.MyInputHorizontal < 0.0f)
        {
            newCubeRotation.y = 40.0f * MyInputManager.MyInputHorizontal;
            transform.localEulerAngles = newCubeRotation;
        }
        else
        {
            // Zero input snaps straight back to 0 with no easing.
            newCubeRotation.y = 0.0f;
            transform.localEulerAngles = newCubeRotation;
        }

        if (MyInputManager.MyInputVertical > 0.0f)
        {
            // The sign is flipped for x, so vertical 1 gives -40 degrees.
            newCubeRotation.x = -40.0f * MyInputManager.MyInputVertical;
            transform.localEulerAngles = newCubeRotation;
        }
        else if (MyInputManager.MyInputVertical < 0.0f)
        {
            newCubeRotation.x = -40.0f * MyInputManager.MyInputVertical;
            transform.localEulerAngles = newCubeRotation;
        }
        else
        {
            newCubeRotation.x = 0.0f;
            transform.localEulerAngles = newCubeRotation;
        }
    }
}
