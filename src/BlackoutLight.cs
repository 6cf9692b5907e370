/*
 * Makes the Light on this object flicker and then fade during a timed blackout. BlackoutMode
 * starts the blackout, and Update does the work each frame: it pulses the intensity between 0.1
 * and 0.9 for a set number of cycles, then dims it toward zero until the deadline, and afterwards
 * brightens it back toward 1. BlackoutMode has no effect while a blackout is already running.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BlackoutLight : MonoBehaviour
{
    public float lightIntensitySpeed;

    public int i;

    public bool blackout;

    public int blackoutFlashLimit;

    public int blackoutFlashCount;

    public bool lowingLight;

    public float blackoutTime;

    public float blackoutTimeLimit;

    public BlackoutLight()
    {
        blackoutFlashLimit = 10;
        // Starting true means the first pulse of each blackout begins by dimming.
        lowingLight = true;
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
    }

    public virtual void Update()
    {
        if (blackout)
            if (Time.time < blackoutTimeLimit)
            {
                // Each full dim-then-brighten pulse counts once, so with the default limit of 10
                // there are ten pulses before the slower fade at one fifth of the speed.
                if (blackoutFlashCount < blackoutFlashLimit)
                    if (gameObject.GetComponent<Light>().intensity > 0.1f && lowingLight)
                        gameObject.GetComponent<Light>().intensity -= Time.deltaTime*lightIntensitySpeed;
                    else if (gameObject.GetComponent<Light>().intensity < 0.9f)
                    {
                        gameObject.GetComponent<Light>().intensity += Time.deltaTime*lightIntensitySpeed;
                        lowingLight = false;
                    }
                    else
                    {
                        // Reaching 0.9 on the way up ends one pulse and turns the next step
                        // downward.
                        lowingLight = true;
                        blackoutFlashCount++;
                    }
                else if (gameObject.GetComponent<Light>().intensity > 0)
                    gameObject.GetComponent<Light>().intensity -= Time.deltaTime*lightIntensitySpeed/5;
            }
            else
                blackout = false;
        else if (gameObject.GetComponent<Light>().intensity < 1)
            gameObject.GetComponent<Light>().intensity += Time.deltaTime*lightIntensitySpeed/5;
    }

    public virtual void BlackoutMode()
    {
        if (!blackout)
        {
            blackoutFlashCount = 0;
            // The deadline is absolute game time: blackoutTime 5 called at time 20 ends the
            // blackout at 25, whatever the pulse count.
            blackoutTimeLimit = Time.time + blackoutTime;
            blackout = true;
        }
    }
}
