/*
 * Every frame, the camera image is redrawn through the inherited shader material, with textureRamp
 * bound as its _RampTex texture.
 */
using UnityEngine;


[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
    public Texture textureRamp;
    
    void OnRenderImage (RenderTexture source, RenderTexture destination)
    {
        material.SetTexture ("_RampTex", textureRamp);
        Graphics.Blit (source,  destination,  material); 
    }
}
