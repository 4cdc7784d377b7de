// Stand-in for Unity (not Unity): device and render settings; fixed answers and kept values.
using System;
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "standin-" + Environment.MachineName; } }
        public static string deviceModel { get { return "StandIn PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        /// <summary>
        /// Fixed at 8192, whereas Unity reports the device's actual memory in megabytes.
        /// </summary>
        public static int systemMemorySize { get { return 8192; } }
    }
    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }
    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static float fogDensity { get; set; }
    }
    public class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 c, float r) { }
    }
    public static class Profiler
    {
        /// <summary>
        /// Every figure below is the managed heap size from GC.GetTotalMemory, where Unity reports
        /// separate native and reserved amounts.
        /// </summary>
        public static uint usedHeapSize { get { return (uint)GC.GetTotalMemory(false); } }
        public static uint GetMonoUsedSize() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetTotalAllocatedMemory() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetTotalReservedMemory() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetTotalUnusedReservedMemory() { return 0; }
    }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit, Forward, DeferredLighting, DeferredShading }
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float range { get; set; } = 10f;
        public int cullingMask { get; set; } = -1;
    }
    public class Font : Object
    {
        public Material material { get; set; }
        public bool dynamic { get { return true; } }
    }
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Color[] colors { get; set; } = new Color[0];
        public Bounds bounds { get; set; }
        public void RecalculateNormals() { }
    }
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
