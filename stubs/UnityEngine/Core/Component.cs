// Stand-in for Unity (not Unity): Component, a part of a GameObject.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_go;
        internal bool m_made; // made by a placeholder's GetComponent, not added by the code
        public GameObject gameObject { get { return m_go; } }
        public Transform transform { get { return m_go == null ? null : m_go.transform; } }
        public override string name { get { return m_go == null ? base.name : m_go.name; } set { if (m_go != null) m_go.name = value; else base.name = value; } }
        public string tag { get { return m_go.tag; } set { m_go.tag = value; } }
        public bool CompareTag(string t) { return m_go.CompareTag(t); }
        public Component GetComponent(Type t) { return m_go.GetComponent(t); }
        public T GetComponent<T>() { return m_go.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_go.GetComponent(type); }
        public Component[] GetComponents(Type t) { return m_go.GetComponents(t); }
        public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
        public void GetComponents<T>(List<T> result) { m_go.GetComponents(result); }
        public Component GetComponentInChildren(Type t) { return m_go.GetComponentInChildren(t); }
        public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_go.GetComponentInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) { return m_go.GetComponentsInChildren(t, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { m_go.GetComponentsInChildren(includeInactive, result); }
        public Component GetComponentInParent(Type t) { return m_go.GetComponentInParent(t); }
        public T GetComponentInParent<T>() { return m_go.GetComponentInParent<T>(); }
        public Component[] GetComponentsInParent(Type t, bool includeInactive = false) { return m_go.GetComponentsInParent(t, includeInactive); }
        public T[] GetComponentsInParent<T>() { return m_go.GetComponentsInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return m_go.GetComponentsInParent<T>(includeInactive); }
        public void SendMessage(string method) { m_go.SendMessage(method); }
        public void SendMessage(string method, object value) { m_go.SendMessage(method, value); }
        public void SendMessage(string method, SendMessageOptions o) { m_go.SendMessage(method, o); }
        public void SendMessage(string method, object value, SendMessageOptions o) { m_go.SendMessage(method, value, o); }
        public void BroadcastMessage(string method) { m_go.BroadcastMessage(method); }
        public void BroadcastMessage(string method, object value) { m_go.BroadcastMessage(method, value); }
        public void BroadcastMessage(string method, object value, SendMessageOptions o) { m_go.BroadcastMessage(method, value, o); }
        public void BroadcastMessage(string method, SendMessageOptions o) { m_go.BroadcastMessage(method, o); }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public bool active { get { return m_go.active; } set { m_go.active = value; } }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            // Destroying the Transform destroys its whole GameObject here, while Unity refuses to
            // destroy a Transform and logs an error instead.
            if (this is Transform && !m_go.m_dying) { m_go.DestroyNow(); return; }
            OnDestroyed();
            m_destroyed = true;
            if (!m_go.m_dying) m_go.m_components.Remove(this);
        }
        internal virtual void OnDestroyed() { }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set { if (m_enabled == value) return; m_enabled = value; var mb = this as MonoBehaviour; if (mb != null && m_go != null && !m_go.m_asset) mb.Refresh(); }
        }
        public bool isActiveAndEnabled { get { return m_enabled && m_go != null && m_go.activeInHierarchy; } }
    }
}
