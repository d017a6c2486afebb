/*
 * Each frame, in the editor as well as in play, scrolls the waves on the renderer's shared
 * material. The offset is the WaveSpeed vector times Time.time / 20 times _WaveScale.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        private void Update()
        {
            var renderer = GetComponent<Renderer>();
            if (!renderer)
                return;

            var mat = renderer.sharedMaterial;
            if (!mat)
                return;

            var v = mat.GetVector("WaveSpeed");
            var scale = mat.GetFloat("_WaveScale");

            var waveSpeed = Time.time / 20.0f;
            var offset = v *(waveSpeed * scale);
            // Mathf.Repeat wraps each component into 0..1, so 2.3 becomes 0.3 and the offsets stay
            // small as Time.time grows.
            var waveOffset = new Vector4(Mathf.Repeat(offset.x, 1), Mathf.Repeat(offset.y, 1), Mathf.Repeat(offset.z, 1), Mathf.Repeat(offset.w, 1));
            mat.SetVector("_WaveOffset", waveOffset);

        }
    }
}
