using UnityEngine;

/// <summary>
/// Renders the screen in grayscale through a ramp texture.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Grayscale")]
public class GrayscaleEffect : ImageEffectBase {
	public Texture  textureRamp;
	public float    rampOffset;

	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination){
		material.SetTexture ("_RampTex", textureRamp);
		// rampOffset shifts the lookup into the ramp before the frame is drawn.
		material.SetFloat("_RampOffset", rampOffset);
		Graphics.Blit (source, destination, material);
	}
}
