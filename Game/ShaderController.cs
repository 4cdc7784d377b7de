/*
 * Applies visual effects to a model's materials: a short highlight flash, a pulsing colour while
 * transparent, an outline shader, and hiding renderers and particles. Start collects materials
 * from the object's own MeshRenderer, or else from matching children, then from skinned renderers
 * if none were found. When several children match, the last one wins. HightLightOn sets _HighLight
 * to -1 and records the time, and Update sets it back to 1 after m_highLightTime. While
 * transparency is on, the highlight is cancelled and _RageColor's red channel steps down by 0.5
 * every 0.5 time units, wrapping to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderController : MonoBehaviour
{
    /// <summary>
    /// Duration of the highlight flash, in GameRoot.m_gameTime units.
    /// </summary>
    private float m_highLightTime = 0.05f;

    private bool isHighLightOn = false;


    private float m_transparentInterval = 0.1f;
    private bool m_isOutlinedOn = false;
    private Color m_color = Color.white;

    private SkinnedMeshRenderer[] m_skinnedMeshRenderers;
    private SkinnedMeshRenderer m_skinnedMeshRenderer;
    public enum MeshDisappearType
    {
        None = 0,
        ModelWeapon = 1,
        Weapon = 2,
    }

    private MeshRenderer[] m_meshRenderers;
    private MeshRenderer m_meshRenderer;

    private Material[] m_materials;
    private Dictionary<Material, Shader> m_shaderMap = new Dictionary<Material, Shader>();

    private Shader[] m_shaders;

    private Shader m_hightLightshader;
    private Shader m_outlineShader;
    private Shader m_transparentShader;

    private bool m_isStartTransparent = false;
    private float m_startTransparentTime = 0;

    private float m_startTime;
    private float m_endTime;


    private ParticleSystem[] particleSys;

    // Use this for initialization


    void Start()
    {
        m_meshRenderer = GetComponent<MeshRenderer>();
        if (m_meshRenderer == null)
        {
            m_meshRenderers = this.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < m_meshRenderers.Length; i++)
            {
                // The loop overwrites m_materials, so only the last Weapon-tagged child's
                // materials are kept.
                if (m_meshRenderers[i].gameObject.tag == "Weapon")
                {
                    m_materials = m_meshRenderers[i].materials;
                }
            }
        }
        else
        {
            m_materials = m_meshRenderer.materials;
        }

        
        // Skinned renderers are searched only when no mesh materials were found.
        if (m_materials == null)
        {
            m_skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
            if (m_skinnedMeshRenderer == null)
            {
                m_skinnedMeshRenderers = this.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int i = 0; i < m_skinnedMeshRenderers.Length; i++)
                {
                    // A child matches by the Weapon tag or the Player or Enemy layer; the last
                    // match is kept.
                    if (m_skinnedMeshRenderers[i].gameObject.tag == "Weapon" || m_skinnedMeshRenderers[i].gameObject.layer == LayerMask.NameToLayer("Player")
                        || m_skinnedMeshRenderers[i].gameObject.layer == LayerMask.NameToLayer("Enemy"))
                    {
                        m_materials = m_skinnedMeshRenderers[i].materials;
                    }
                }
            }
            else
            {
                m_materials = m_skinnedMeshRenderer.materials;
            }
        }
        
        isHighLightOn = false;
        // Shader.Find returns null when the shader is not available in the build.
        m_outlineShader = Shader.Find("TortaDor/Outlined");
        particleSys = this.GetComponentsInChildren<ParticleSystem>();
    }

    public void StartTransparent(bool isActive)
    {
        m_isStartTransparent = isActive;
        // Resetting the timer to 0 makes the first pulse fire on the next Update once game time is
        // at least 0.5.
        m_startTransparentTime = 0;
    }

    /// <summary>
    /// Unlike Start, this reads only the object's own renderers and leaves the child arrays
    /// untouched.
    /// </summary>
    public void Init()
    {
        m_meshRenderer = GetComponent<MeshRenderer>();
        if (m_meshRenderer != null)
        {
            m_materials = m_meshRenderer.materials;
        }
        else
        {
            m_skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
            if (m_skinnedMeshRenderer != null)
            {
                m_materials = m_skinnedMeshRenderer.materials;
            }
        }
    }

    public void HightLightOn()
    {
        if (m_isStartTransparent)
        {
            return;
        }
        // The guard stops repeated hits from restarting the timer, so a flash is not extended.
        if (isHighLightOn)
        {
            return;
        }
        if (m_materials != null)
        {
            foreach (Material material in m_materials)
            {
                material.SetFloat("_HighLight", -1);
            }
            
            isHighLightOn = true;

            m_startTime = GameRoot.m_gameTime;
        }
    }

    /// <summary>
    /// Replaces the shader on every collected material; m_isOutlinedOn prevents repeating this.
    /// </summary>
    private void OutlineOn()
    {
        if (m_isStartTransparent)
        {
            return;
        }
        if (m_isOutlinedOn)
        {
            return;
        }
        if (m_materials != null)
        {
            foreach (Material material in m_materials)
            {
                //进入描边后等同于不透明  因为技能给自己了透明
                material.shader = m_outlineShader;
            }

            m_isOutlinedOn = true;
        }
    }

    private void Update()
    {
        if (m_isStartTransparent == false)
        {
            if (isHighLightOn)
            {
                m_endTime = GameRoot.m_gameTime;
                // Example: with a start at 10.00, the check passes at 10.05 because 0.05 ≥ 0.05.
                if (m_endTime - m_startTime >= m_highLightTime)
                {
                    HightLightDown();
                    isHighLightOn = false;
                }
            }
        }
        else
        {
            // Transparency takes priority, so any active highlight is cancelled at once.
            if (isHighLightOn)
            {
                isHighLightOn = false;
                HightLightDown();
            }
            // Red channel example: 1.0 → 0.5 → 0.0, which is under 0.3 and becomes 1, so the value
            // alternates between 1 and 0.5 every 0.5 time units.
            if (m_materials != null && GameRoot.m_gameTime - m_startTransparentTime >= 0.5f)
            {
                foreach (Material material in m_materials)
                {
                    Color color = material.GetColor("_RageColor");

                    color.r = color.r - 0.5f;
                    if (color.r < 0.3f)
                    {
                        color.r = 1;

                    }
                    material.SetColor("_RageColor", color);
                    m_startTransparentTime = GameRoot.m_gameTime;
                }
            }
        }
    }

    /// <summary>
    /// Resets _HighLight to 1 and clears the outline flag. isHighLightOn is left for callers to
    /// reset.
    /// </summary>
    public void HightLightDown()
    {
        if (m_materials == null)
        {
            return;
        }
        foreach (Material material in m_materials)
        {
            material.SetFloat("_HighLight", 1);
        }

        m_isOutlinedOn = false;
    }

    public void HandleSkinnedMeshRenderer(bool isHidden, int type)
    {
        // The int is cast to the enum. None and unlisted values match no case and do nothing.
        MeshDisappearType meshDisappearType = (MeshDisappearType)type;
        switch (meshDisappearType)
        {
            case MeshDisappearType.ModelWeapon:
                HandleMeshDispear(isHidden);
                break;
            case MeshDisappearType.Weapon:
                if (gameObject != null)
                {
                    // The Weapon type acts only when this object itself is tagged Weapon.
                    if (gameObject.tag == "Weapon")
                    {
                        HandleMeshDispear(isHidden);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Sets enabled to the argument on every cached renderer, and activates or deactivates the
    /// particle objects with the same value. The child arrays exist only if Start filled them.
    /// </summary>
    private void HandleMeshDispear(bool isDisappear)
    {
        if (m_skinnedMeshRenderers != null)
        {
            for (int i = 0; i < m_skinnedMeshRenderers.Length; i++)
            {
                m_skinnedMeshRenderers[i].enabled = isDisappear;
            }
        }

        if (m_meshRenderers != null)
        {
            for (int i = 0; i < m_meshRenderers.Length; i++)
            {
                m_meshRenderers[i].enabled = isDisappear;
            }
        }

        if (m_skinnedMeshRenderer != null)
        {
            m_skinnedMeshRenderer.enabled = isDisappear;
        }

        if (m_meshRenderer != null)
        {
            m_meshRenderer.enabled = isDisappear;
        }

        if (particleSys != null)
        {
            for (int i = 0; i < particleSys.Length; i++)
            {
                NGUITools.SetActive(particleSys[i].gameObject, isDisappear);
            }
        }
    }

}
