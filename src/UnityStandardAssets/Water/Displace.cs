using UnityEngine;

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// With ExecuteInEditMode, the shader keywords follow this component in the editor too.
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(WaterBase))]
    public class Displace : MonoBehaviour
    {
        public void Awake()
        {
            // When the effect is switched ON via the editor, the vertex displacement needs
            // to be activated but not on the editor. Therefore we need to check for it.
            if (enabled == true)
            {
                OnEnable();
            }
            else
            {
                OnDisable();
            }
        }

        /// <summary>
        /// The keywords are global, so this switches displacement for every shader using them. ON
        /// and OFF are always set as a pair, so exactly one is enabled.
        /// </summary>
        public void OnEnable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }
    }
}
