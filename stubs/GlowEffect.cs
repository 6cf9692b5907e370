// Stand-in for the glow image effect (not the effect): the renderer is not rebuilt, so it is a
// plain component that CameraEffectsManager switches on and off.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
}
