// Stand-in for the Unity engine: renderers, materials, shaders and meshes, kept as plain state (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        // Shaders have no code here: every name finds the one blank shader of that name.
        public static Shader Find(string name)
        {
            // Unity's Shader.Find gives null for a name it does not know; here that never happens
            // for a non-empty name.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        private Shader m_Shader;
        private Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        // For materials the engine loads blank.
        private Material()
        {
        }

        public Material(Shader shader)
        {
            m_Shader = shader;
            name = shader != null ? shader.name : string.Empty;
        }

        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_Properties = new Dictionary<string, object>(source.m_Properties);
            name = source.name;
        }

        public Shader shader
        {
            get { return m_Shader; }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        // A property exists once something has set it: there is no shader source to list them.
        public bool HasProperty(string propertyName)
        {
            return m_Properties.ContainsKey(propertyName);
        }

        public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
        public void SetColor(string propertyName, Color color) { m_Properties[propertyName] = color; }
        public void SetVector(string propertyName, Vector4 vector) { m_Properties[propertyName] = vector; }
        public void SetTexture(string propertyName, Texture texture) { m_Properties[propertyName] = texture; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_Properties[propertyName + "_ST.offset"] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_Properties[propertyName + "_ST.scale"] = scale; }

        public float GetFloat(string propertyName)
        {
            object value;
            return m_Properties.TryGetValue(propertyName, out value) && value is float ? (float)value : 0f;
        }

        public int GetInt(string propertyName)
        {
            return (int)GetFloat(propertyName);
        }

        private Texture GetTexture(string propertyName)
        {
            object value;
            return m_Properties.TryGetValue(propertyName, out value) ? value as Texture : null;
        }

        internal override Object CloneAsset()
        {
            Material copy = (Material)base.CloneAsset();
            copy.m_Properties = new Dictionary<string, object>(m_Properties);
            return copy;
        }
    }

    public class Mesh : Object
    {
    }

    public class Renderer : Component
    {
        [SerializeField]
        private bool m_Enabled = true;
        [SerializeField]
        private Material[] m_Materials = new Material[0];
        private bool m_Instanced;
        [SerializeField]
        private bool m_CastShadows = true;
        [SerializeField]
        private bool m_ReceiveShadows = true;
        [SerializeField]
        private string m_SortingLayerName = "Default";
        [SerializeField]
        private int m_SortingOrder;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
        }

        // The first read gives the renderer its own copies of the shared materials, as Unity does.
        public Material material
        {
            get
            {
                Instance();
                return m_Materials.Length > 0 ? m_Materials[0] : null;
            }
        }

        public Material[] materials
        {
            get
            {
                Instance();
                return (Material[])m_Materials.Clone();
            }
            set
            {
                m_Materials = value != null ? (Material[])value.Clone() : new Material[0];
                m_Instanced = true;
            }
        }

        // No mesh is loaded: the bounds are a point at the renderer's position.
        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        public bool castShadows
        {
            get { return m_CastShadows; }
            set { m_CastShadows = value; }
        }

        public bool receiveShadows
        {
            get { return m_ReceiveShadows; }
            set { m_ReceiveShadows = value; }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        private void Instance()
        {
            if (m_Instanced)
            {
                return;
            }
            for (int i = 0; i < m_Materials.Length; i++)
            {
                if (m_Materials[i] != null)
                {
                    Material copy = new Material(m_Materials[i]);
                    copy.name = m_Materials[i].name + " (Instance)";
                    m_Materials[i] = copy;
                }
            }
            m_Instanced = true;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField]
        private Transform[] m_Bones = new Transform[0];
        [SerializeField]
        private Mesh m_Mesh;
        [SerializeField]
        private bool m_UpdateWhenOffscreen;

        public Transform[] bones
        {
            get { return (Transform[])m_Bones.Clone(); }
            set { m_Bones = value != null ? (Transform[])value.Clone() : new Transform[0]; }
        }

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

        public bool updateWhenOffscreen
        {
            get { return m_UpdateWhenOffscreen; }
            set { m_UpdateWhenOffscreen = value; }
        }
    }

    public class LineRenderer : Renderer
    {
        private readonly Dictionary<int, Vector3> m_Positions = new Dictionary<int, Vector3>();

        public void SetPosition(int index, Vector3 position)
        {
            // Any index is stored here, negative or past the end, unlike Unity's LineRenderer,
            // which reports an index outside its positionCount as an error.
            m_Positions[index] = position;
        }
    }

    public class TrailRenderer : Renderer
    {
        [SerializeField]
        private float m_Time = 5f;

        public float time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class Light : Behaviour
    {
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public sealed class LightmapSettings
    {
        private static LightmapData[] s_Lightmaps = new LightmapData[0];

        public static LightmapData[] lightmaps
        {
            get { return (LightmapData[])s_Lightmaps.Clone(); }
            set { s_Lightmaps = value != null ? (LightmapData[])value.Clone() : new LightmapData[0]; }
        }
    }

    public sealed class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public sealed class QualitySettings
    {
        private static int s_Level = 2;

        public static int GetQualityLevel()
        {
            return s_Level;
        }

        public static void SetQualityLevel(int index)
        {
            s_Level = index;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // applyExpensiveChanges is ignored; the level is only stored, the same as in the
            // one-argument overload.
            s_Level = index;
        }
    }

    public sealed class Graphics
    {
        /// <summary>
        /// Copies nothing in either overload, unlike Unity, which draws source into dest, through
        /// the material when one is given; dest keeps its contents.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
