// Stand-in for Unity's Standard Assets image effects: PostEffectsBase, with this project's static current.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
        protected bool isSupported = true;

        // The effect that started last; settings code asks it to re-check its resources.
        public static PostEffectsBase current { get; private set; }

        protected void Start()
        {
            current = this;
        }

        public virtual bool CheckResources()
        {
            return isSupported;
        }

        // Image effects need no hardware here, so they are always supported.
        protected bool CheckSupport(bool needDepth)
        {
            isSupported = true;
            return true;
        }

        // The given material if it already uses the shader, else a new one for it; null without a shader.
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (s == null)
            {
                enabled = false;
                return null;
            }
            if (m2Create != null && m2Create.shader == s)
            {
                return m2Create;
            }
            return new Material(s);
        }

        protected void ReportAutoDisable()
        {
            Debug.LogWarning("Image effect " + name + " switched off: not supported here.");
        }
    }
}
