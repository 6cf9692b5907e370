using UnityEngine;

/// <summary>
/// OnRenderImage on subclasses is only called for a Camera, hence the required component.
/// </summary>
[RequireComponent (typeof (Camera))]
[AddComponentMenu ("")]

public class ImageEffectBase : MonoBehaviour {
	public Shader shader;

	// Called when start
	protected virtual void Start()
	{
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			// The component turns itself off when the device or shader cannot run the effect.
			enabled = false;
			return;
		}
		
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!shader || !shader.isSupported)
			enabled = false;
	}

	private Material m_Material;
	protected Material material {
		get {
			if (m_Material == null) {
				// Created lazily from shader on first use; HideAndDontSave keeps it out of the
				// hierarchy and out of saved scenes.
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}	
			return m_Material;
		}
	}

	protected virtual void OnDisable() {
		if( m_Material ) {
			// DestroyImmediate works in edit mode too; the getter builds a new material after
			// re-enabling.
			DestroyImmediate( m_Material );
		}
	}
}
