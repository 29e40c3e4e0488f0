/*
 * Raises the selected grids above a dim mask while a directional skill is being chosen.
 * BeginDirection moves them under the battleLayer21 scene element, and EndDirection moves them
 * back under the named origin layer. The calls must alternate, since each method does nothing
 * unless the other ran before it, and the recorded scales and grid list carry the state between
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

public class DirectionalSkillLayer : MonoBehaviour {
	
	public UISprite maskSprite;

    public UIPanel layerPanel;

    private bool isBeiginning = false;
    private List<GridBase> gridList;

    private GameObject originLayer;
    private List<Vector3> originScale = new List<Vector3>();

	void Start () {
		maskSprite.gameObject.SetActive(false);
	}

    /// <summary>
    /// A List&lt;Monster&gt; cannot be passed as a List&lt;GridBase&gt;, so the monsters are copied
    /// into a new list.
    /// </summary>
    public void BeginDirection(List<Monster> grids, string orginLayerName)
    {
        List<GridBase> list = new List<GridBase>();
        for(int i = 0;i < grids.Count; i++)
        {
            list.Add(grids[i]);
        }
        BeginDirection(list, orginLayerName);
    }

    public void BeginDirection(List<GridBase> grids, string orginLayerName)
    {
        if (!isBeiginning)
        {
            maskSprite.gameObject.SetActive(true);

            isBeiginning = true;

            this.originScale.Clear();
            // An empty or null list still shows the mask and sets the flag, so EndDirection is
            // needed to hide the mask again.
            if (grids == null || grids.Count == 0)
            {
                return;
            }
            GameObject layer = GameData.GetSceneElement("battleLayer21");
            this.originLayer = GameData.GetSceneElement(orginLayerName);
            for (int i = 0; i < grids.Count; i++)
            {
                var grid = grids[i];

                // originScale shares its indices with grids, and EndDirection relies on that to
                // restore each scale.
                originScale.Add(grid.transform.localScale);

                // Setting the parent keeps the world transform, so the local position and scale
                // are put back to keep the grid at the same local spot under the new layer.
                Vector3 localPos = grid.transform.localPosition;
                grid.transform.parent = layer.transform;
                grid.transform.localPosition = localPos;
                grid.transform.localScale = originScale[i];

                SendChangePanelMessage(grid.transform);
            }
            this.gridList = grids;
            // Turning the panel off and on makes it refresh its contents.
            layerPanel.gameObject.SetActive(false);
            layerPanel.gameObject.SetActive(true);
        }
    }

    void SendChangePanelMessage(Transform trans)
    {
        // Iterating a Transform visits only its direct children, so effects deeper in the
        // hierarchy are not notified.
        foreach (Transform item in trans)
        {
            FxRenderAdjust fxRender = item.gameObject.GetComponent<FxRenderAdjust>();
            if (fxRender != null)
            {
                fxRender.OnPanelChanged();
            }
        }
    }

    public void EndDirection()
    {
        if (isBeiginning)
        {
            maskSprite.gameObject.SetActive(false);
            isBeiginning = false;

            if (gridList == null || gridList.Count == 0)
            {
                return;
            }
            GameObject layer = originLayer;
            for (int i = 0; i < gridList.Count; i++)
            {
                var grid = gridList[i];

               
                Vector3 localPos = grid.transform.localPosition;
                grid.transform.parent = layer.transform;
                grid.transform.localPosition = localPos;
                grid.transform.localScale = originScale[i];

                SendChangePanelMessage(grid.transform);
            }
            layer.gameObject.SetActive(false);
            layer.gameObject.SetActive(true);
            for (int i = 0; i < gridList.Count; i++)
            {
                var grid = gridList[i];
                // Only grids that are Monsters restart their layer update, passing false after the
                // move back.
                var monster = grid as Monster;
                if (monster != null)
                {
                    monster.StartCoroutine(monster.UpdateLayerForSkillSelectTarget(false));
                }
            }
            this.gridList = null;
        }
    }
}
