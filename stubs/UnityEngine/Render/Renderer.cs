// Stand-in for Unity (not Unity): renderers, they keep the values set on them and draw nothing; one without
// materials (its art missing) gets a blank one when asked.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        public bool enabled { get; set; } = true;
        public Material material { get { return materials[0]; } set { m_materials = new[] { value }; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { if (m_materials.Length == 0) m_materials = new[] { new Material((Shader)null) }; return m_materials; } set { m_materials = value ?? new Material[0]; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class MeshRenderer : Renderer { }
}
