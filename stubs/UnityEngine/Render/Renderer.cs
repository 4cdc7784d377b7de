// Stand-in for Unity (not Unity): renderers, they keep the values set on them and draw nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        public bool enabled { get; set; } = true;
        public Material material { get { if (m_materials.Length == 0) m_materials = new[] { new Material((Shader)null) }; return m_materials[0]; } set { m_materials = new[] { value }; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        // A renderer of missing art holds the one blank material that material gives.
        public Material[] materials { get { return m_materials.Length == 0 ? new[] { material } : m_materials; } set { m_materials = value ?? new Material[0]; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class MeshRenderer : Renderer { }
}
