/*
 * Base for clickable world objects. Start puts renderers on a diffuse shader. Highlight switches
 * their materials to an outline shader in cHighlightColor and back, skipping particle renderers
 * and one exempt child. PlayerClicked calls the _ObjectClicked delegate that subclasses bind, then
 * removes the highlight. Subclasses either bind that delegate or override PlayerClicked and
 * isHighlightable.
 */
using UnityEngine;

public class interaction_player_object : BaseScript 
{
    /// <summary>
    /// Subclasses bind their handler in OnEnable or Start; PlayerClicked always passes true.
    /// </summary>
    public delegate void ObjectClickedEvent(bool pbClicked);
    public ObjectClickedEvent _ObjectClicked = null;

    public GameObject childHighlightException;
    public bool bHighlightable = true;
    public Color cHighlightColor = Color.white;
    public float outlineWidth = 0.005f;

    protected bool highlight;
    protected Renderer thisRenderer;
    protected Renderer[] childRenderers;
    /// <summary>
    /// Looked up by name in Start; Shader.Find returns null when a shader is not in the build.
    /// </summary>
    private Shader outlineShader, fresnelShader;
    private Color originalColor;

    protected Color cObjectiveColor = new Color(0.64f, 0.64f, 1f); //Blue
    protected Color cStoryColor = new Color(0.64f, 1f, 0.686f); //Green
    protected Color cInteractableColor = new Color(0.93f, 1f, 0.64f); //Yellow
    protected Color cBlockedColor = new Color(1f, 0.11f, 0.1f); //Red

    public void Start()
    {
        outlineShader = Shader.Find("Self-Illumin/Outlined Diffuse");
        fresnelShader = Shader.Find("Sunshine/Diffuse");

        // GetComponentsInChildren also returns the object's own Renderer, so this renderer is
        // handled in the child loop as well.
        if (renderer != null) 
            thisRenderer = renderer;

        childRenderers = GetComponentsInChildren<Renderer>();
        foreach(Renderer renderer in childRenderers)
        {
            // Renderers named with Particle keep their shader but still get _Shininess set.
            if (renderer.name.IndexOf("Particle") == -1)
                renderer.material.shader = fresnelShader;

            renderer.material.SetFloat("_Shininess", 0.5f);
        }

        if (thisRenderer == null) return;
        
        thisRenderer.material.shader = fresnelShader;
        thisRenderer.material.SetFloat("_Shininess", 0.5f);
    }

    public void Highlight(bool toggle)
    {
        // Turning the outline off always proceeds, so it can be removed after the object stops
        // being highlightable; turning it on needs isHighlightable.
        if (isHighlightable() || toggle == false)
        {
            foreach (Renderer childRenderer in childRenderers)
            {
                if (childHighlightException != null && childRenderer.gameObject == childHighlightException) 
                    continue;
                
                HighlightEffect(childRenderer, toggle);               
            }

            if (thisRenderer == null) return;
            
            HighlightEffect(thisRenderer, toggle);     
        }
    }

    private void HighlightEffect(Renderer effectRenderer, bool toggle)
    {
        if (effectRenderer.name.IndexOf("Particle") != -1) return;
    
        if (toggle)
        {
            foreach (Material material in effectRenderer.materials)
            {
                material.shader = outlineShader;
                material.SetColor("_OutlineColor", cHighlightColor);
                material.SetFloat("_Outline", outlineWidth);
            }
        }
        else
        {
            foreach (Material material in effectRenderer.materials)
            {
                material.shader = fresnelShader;
                // The reset writes a fixed dark grey _MyColor and the same 0.5 shininess Start
                // uses.
                material.SetColor("_MyColor", new Color(0.18f, 0.18f, 0.18f, 1));
                material.SetFloat("_Shininess", 0.5f);
            }
        }
    }

    public virtual void PlayerClicked()
    {
        if (_ObjectClicked != null)
            _ObjectClicked(true);

        // A subclass that overrides PlayerClicked skips both the delegate and this reset.
        Highlight(false);
    }
    public virtual bool isHighlightable() { return bHighlightable; }

    protected void pickupObject(string psItem)
    {
        if (Debug.isDebugBuild) Debug.Log("Added " + psItem + " to Inventory.");
        inventory_player_manager.AddItem(psItem);
        // interaction_player_page declares its own pickupObject that leaves the object alive.
        Destroy(transform.gameObject);
    }
}
