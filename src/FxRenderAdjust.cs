using UnityEngine;

public class FxRenderAdjust : MonoBehaviour 
{
    public FxAdjustType type;
    public bool refreshEveryFrame = false;
    public int fxQueue;
    UIPanel panel;
    ParticleSystem[] systems;
   
    // Use this for initialization
    void Start()
    {
        OnPanelChanged();

        // For panels that update the draw calls every frame, there is no trigger for us to hook onto
        // so we need to use update instead and check the results every frame.
        if (refreshEveryFrame)
        {
            // The subscription is made before systems is filled. A draw-call update arriving first
            // would hit a null array in DoUpdate.
            panel.OnDrawCallUpdate += OnPanelDrawCallUpdate;
        }
        // Each particle system gets its own copy of its material, so changing renderQueue does not
        // alter the shared asset for other users.
        systems = GetComponentsInChildren<ParticleSystem>();
        
        for (int i = 0; i < systems.Length; i++)
        {
            Material m = systems[i].renderer.sharedMaterial;
            Material newM = new Material(m);
            systems[i].renderer.sharedMaterial = newM;
        }
        

        if (!refreshEveryFrame)
        {
            DoUpdate();
        }
    }

    // Cleanup.
    void OnDestroy()
    {
        if (refreshEveryFrame && panel)
        {
            panel.OnDrawCallUpdate -= OnPanelDrawCallUpdate;
        }
    }

    // For smooth scroll view update the texture every frame
    void OnPanelDrawCallUpdate()
    {
        DoUpdate();
    }

    // Sets the widget's render queue value based on the panel's current render queue
    void DoUpdate()
    {
        // Without a parent panel nothing changes, and the particles keep their material queue.
        if (panel != null)
        {

            // Before draws one queue under the panel's first draw call, and After draws on the
            // panel's last draw call, for example start 3000 with 4 draw calls gives 3003.
            int queue = panel.startingRenderQueue - 1;
            if (type == FxAdjustType.After)
            {
                queue = panel.startingRenderQueue + panel.drawCalls.size - 1;
            }
            
            fxQueue = queue;

            for (int i = 0; i < systems.Length; i++)
            {
                if (systems[i] != null)
                {
                    systems[i].renderer.sharedMaterial.renderQueue = queue;
                }
            }
        }
    }

    /// <summary>
    /// Must be called again after re-parenting, because the panel is only searched for from Start.
    /// </summary>
    public void OnPanelChanged()
    {
        Transform t = transform.parent;

        if (refreshEveryFrame && panel != null)
        {
            panel.OnDrawCallUpdate -= OnPanelDrawCallUpdate;
        }
        panel = null;

        // Run through all parent transforms and find the panel
        for (; panel == null && t != null; t = t.parent)
        {
            panel = t.GetComponent<UIPanel>();

            if (panel != null) break;

            if (t.parent == null)
                break;
        }

        // Start makes the first subscription; later calls move it to the new panel.
        if (refreshEveryFrame && systems != null && panel != null)
        {
            panel.OnDrawCallUpdate += OnPanelDrawCallUpdate;
        }
    }
}
