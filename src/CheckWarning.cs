/*
 * Every second, adds up the alpha of all the listed warning canvas groups and turns menu touch
 * input off while any of them is visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MovementEffects;

public class CheckWarning : MonoBehaviour {
    public CanvasGroup[] canvasGroups;

    public float activeWarnings = 0;

    void Start ()
    {
        // Uses the MovementEffects Timing scheduler rather than Unity's StartCoroutine.
        Timing.RunCoroutine(_CheckWarning());
    }

    IEnumerator<float> _CheckWarning ()
    {
        activeWarnings = 0;
        for(int i = 0; i < canvasGroups.Length; i ++)
        {
            activeWarnings += canvasGroups[i].alpha;
        }

        // With alphas 0, 0.4 and 0, the total is 0.4, so touch is blocked; it is allowed again
        // only when every alpha is exactly 0.
        if (activeWarnings != 0)
        {
            if (MenuCameraInput.canTouch == true)
            {
                MenuCameraInput.canTouch = false;
            }
        }
        else
        {
            if (MenuCameraInput.canTouch == false)
            {
                MenuCameraInput.canTouch = true;
            }
        }
        yield return Timing.WaitForSeconds(1.0f);

        // After the one-second wait, a fresh run of this coroutine does the next check, which
        // keeps the loop going.
        Timing.RunCoroutine(_CheckWarning());
    }
}
