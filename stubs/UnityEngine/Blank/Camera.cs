// Stand-in for the Unity engine: Camera, with a plain pinhole model for the screen/world conversions (nothing is rendered).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        private static readonly List<Camera> s_Cameras = new List<Camera>();

        [SerializeField]
        private float m_FieldOfView = 60f;
        [SerializeField]
        private float m_NearClipPlane = 0.3f;
        [SerializeField]
        private float m_FarClipPlane = 1000f;
        [SerializeField]
        private bool m_Orthographic;
        [SerializeField]
        private float m_OrthographicSize = 5f;
        [SerializeField]
        private int m_CullingMask = -1;
        private Matrix4x4 m_Projection;
        private bool m_ProjectionSet;
        [SerializeField]
        private RenderTexture m_TargetTexture;

        public Camera()
        {
            s_Cameras.Add(this);
        }

        // The first live, active and enabled camera tagged "MainCamera"; null when there is none.
        public static Camera main
        {
            get
            {
                s_Cameras.RemoveAll(c => c.m_Destroyed);
                foreach (Camera c in s_Cameras)
                {
                    if (c.gameObject != null && c.isActiveAndEnabled && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public float fieldOfView
        {
            get { return m_FieldOfView; }
            set { m_FieldOfView = value; }
        }

        public float nearClipPlane
        {
            get { return m_NearClipPlane; }
        }

        public bool orthographic
        {
            get { return m_Orthographic; }
        }

        public int cullingMask
        {
            get { return m_CullingMask; }
            set { m_CullingMask = value; }
        }

        public RenderTexture targetTexture
        {
            get { return m_TargetTexture; }
            set { m_TargetTexture = value; }
        }

        // Width over height of the target.
        public float aspect
        {
            get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; }
        }

        private int pixelWidth
        {
            get { return m_TargetTexture != null ? m_TargetTexture.width : Screen.width; }
        }

        private int pixelHeight
        {
            get { return m_TargetTexture != null ? m_TargetTexture.height : Screen.height; }
        }

        // Built from the field of view, aspect and clip planes until the code sets its own.
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_ProjectionSet)
                {
                    return m_Projection;
                }
                Matrix4x4 m = new Matrix4x4();
                float near = m_NearClipPlane;
                float far = m_FarClipPlane;
                if (m_Orthographic)
                {
                    m.m00 = 1f / (m_OrthographicSize * aspect);
                    m.m11 = 1f / m_OrthographicSize;
                    m.m22 = -2f / (far - near);
                    m.m23 = -(far + near) / (far - near);
                    m.m33 = 1f;
                }
                else
                {
                    float f = 1f / (float)Math.Tan(m_FieldOfView * Mathf.Deg2Rad * 0.5f);
                    m.m00 = f / aspect;
                    m.m11 = f;
                    m.m22 = -(far + near) / (far - near);
                    m.m23 = -2f * far * near / (far - near);
                    m.m32 = -1f;
                }
                return m;
            }
            set
            {
                m_Projection = value;
                m_ProjectionSet = true;
            }
        }

        // Screen x and y in pixels from the bottom left; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // These conversions use the field of view or orthographic size directly and never
            // projectionMatrix, so a matrix given through its setter does not change them; Unity's
            // conversions go through the camera's projection.
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            // A perspective camera divides by depth, so points behind it come out mirrored, as in Unity.
            float halfHeight = m_Orthographic
                ? m_OrthographicSize
                : local.z * (float)Math.Tan(m_FieldOfView * Mathf.Deg2Rad * 0.5f);
            if (halfHeight == 0f)
            {
                return new Vector3(pixelWidth * 0.5f, pixelHeight * 0.5f, local.z);
            }
            float ndcX = local.x / (halfHeight * aspect);
            float ndcY = local.y / halfHeight;
            return new Vector3((ndcX + 1f) * 0.5f * pixelWidth, (ndcY + 1f) * 0.5f * pixelHeight, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float ndcX = pixelWidth > 0 ? position.x / pixelWidth * 2f - 1f : 0f;
            float ndcY = pixelHeight > 0 ? position.y / pixelHeight * 2f - 1f : 0f;
            float halfHeight = m_Orthographic
                ? m_OrthographicSize
                : position.z * (float)Math.Tan(m_FieldOfView * Mathf.Deg2Rad * 0.5f);
            Vector3 local = new Vector3(ndcX * halfHeight * aspect, ndcY * halfHeight, position.z);
            return t.position + t.rotation * local;
        }

        /// <summary>
        /// Draws nothing here, unlike Unity, which renders the camera into its target texture or
        /// the screen.
        /// </summary>
        public void Render()
        {
        }
    }
}
