/*
 * Keeps a fog-of-war mask over the battle grid. A bool matrix records which cells are opened, and
 * a Texture2D at one-eighth scale is painted per cell and shown through maskTexture. Reset or
 * ResetEx must run first, because they allocate maskMatrix and doneTexture, which DrawGrid,
 * OpenGrid and OpenAllMask write into. Awake publishes the component through the static instance.
 */
using UnityEngine;

public class MaskControl : MonoBehaviour
{
    /// <summary>
    /// These sizes are in full-scale units; the texture itself is created at one eighth of them.
    /// </summary>
    private int textureWidth = 512;
    private int textureHeight=384;
    public UITexture maskTexture;
    public static MaskControl instance;
    public Texture2D doneTexture;
    public bool[,] maskMatrix;
    private Color openedColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// Semi-transparent tint for explored cells, between fully masked black and the fully clear
    /// openedColor.
    /// </summary>
    private Color maskColor = new Color(27f / 255, 22f / 255, 28f / 255, 0.7f);
    private Color defaultMaskColor = Color.black;
    void Awake()
    {
        instance = this;
    }

    public void Reset()
    {
        maskMatrix = new bool[GameMacro.rows, GameMacro.columns];
        for (int i = 0; i < maskMatrix.GetLength(0); i++)
        {
            for (int j = 0; j < maskMatrix.GetLength(1); j++)
            {
                maskMatrix[i, j] = false;
            }
        }

        // 512 and 384 divided by 8 give a 64 by 48 pixel texture.
        doneTexture = new Texture2D(ChangeToLowSize(textureWidth), ChangeToLowSize(textureHeight), TextureFormat.ARGB32, false);
        doneTexture.wrapMode = TextureWrapMode.Clamp;
        doneTexture.filterMode = FilterMode.Bilinear;

        // Every pixel starts black, so every cell begins hidden.
        Color[] c = doneTexture.GetPixels();
        for (int i = 0; i < c.Length; i++)
        {
            c[i] = defaultMaskColor;
        }
        doneTexture.SetPixels(c);
        doneTexture.Apply();

        maskTexture.mainTexture = doneTexture;
        if (GameData.curScene != null)
        {
            AdjustPosition(GameData.curScene.gridsType);
        }
        else
        {
            AdjustPosition(SceneGridsType.eDefault);
        }
    }

    /// <summary>
    /// 保底适用于没有指定战场场景的情况
    /// </summary>
    /// <param name="isDisplay"></param>
    public void ResetEx(bool isDisplay = true)
    {
        // A new bool array is all false, so no cell starts opened even without the explicit
        // clearing loop that Reset uses.
        maskMatrix = new bool[GameMacro.rows, GameMacro.columns];

        doneTexture = new Texture2D(ChangeToLowSize(textureWidth), ChangeToLowSize(textureHeight), TextureFormat.ARGB32, false);
        doneTexture.wrapMode = TextureWrapMode.Clamp;
        doneTexture.filterMode = FilterMode.Bilinear;

        Color[] c = doneTexture.GetPixels();
        for (int i = 0; i < c.Length; i++)
        {
            c[i] = defaultMaskColor;
        }
        doneTexture.SetPixels(c);
        doneTexture.Apply();
        
        // doneTexture is built either way; isDisplay only decides whether it is shown.
        if (isDisplay)
        {
            maskTexture.mainTexture = doneTexture;
        }
        else
        {
            maskTexture.mainTexture = null;
        }

        // The mask is parented under battleLayer1 and centred in it, using the five-by-five grid
        // type.
        maskTexture.transform.parent = GameData.GetSceneElement("battleLayer1").transform;
        maskTexture.transform.localPosition = Vector3.zero;
        AdjustPosition(SceneGridsType.eR5C5);
    }

    public void Flush()
    {
        maskTexture.mainTexture = doneTexture;

        GameObject battleLayer1 = GameData.GetSceneElement("battleLayer1");
        // Reparenting is skipped when battleLayer1 is not found, leaving the current parent.
        if (battleLayer1 != null)
        {
            maskTexture.transform.parent = battleLayer1.transform;
        }
        
        // Unlike Reset, this needs GameData.curScene to be non-null.
        AdjustPosition(GameData.curScene.gridsType);
    }

    /// <summary>
    /// 按探索类型绘制相应战斗格子的迷雾状态
    /// </summary>
    /// <param name="row">行号（0开始）</param>
    /// <param name="col">列号（0开始）</param>
    /// <param name="type">探索类型</param>
    public void DrawGrid(int row, int col,MaskExploreType type)
    {
        Color color=defaultMaskColor;
        // A type not listed keeps the default black; Apply uploads the change at once.
        switch (type)
        {
            case MaskExploreType.eMasked:
                color = defaultMaskColor;
                break;
            case MaskExploreType.eExplore:
                color=maskColor;
                break;
            case MaskExploreType.eOpened:
                color=openedColor;
                break;
        }
        DrawGrid(row, col, color);
        doneTexture.Apply();
    }

    private void DrawGrid(int row, int col, Color color)
    {
        // Cells outside the grid are ignored, and opened cells are never repainted, so an opened
        // cell cannot be covered again.
        if (row < 0 || col < 0||row>=GameMacro.rows||col>=GameMacro.columns)
        {
            return;
        }

        if (maskMatrix[row, col])
        {
            return;
        }

        int xMin = -textureWidth / 2;
        int xMax = textureWidth / 2;
        int yMin = -textureHeight / 2;
        int yMax = textureHeight / 2;

        Vector3 gridPosition = GridBase.MatrixFit(row, col,0);

        // The grid centre is moved from a centred origin to the texture's lower-left origin and
        // then to the cell's corner. For example, a cell centred at x = 0 starts at (0 + 256 -
        // gridWidth/2) / 8.
        int gridX = ChangeToLowSize(gridPosition.x + textureWidth / 2 - GameMacro.gridWidth / 2);
        int gridY=ChangeToLowSize(gridPosition.y+textureHeight/2-GameMacro.gridHeight/2);
        int width=ChangeToLowSize(GameMacro.gridWidth);
        int height=ChangeToLowSize(GameMacro.gridHeight);

        RectangleDraw(gridX, gridY, width, height, color);
    }

    private int ChangeToLowSize(float size)
    {
        // The cast truncates toward zero, so 100 becomes 12 and -12 becomes -1.
        return (int)(size/8f);
    }

    private void AdjustPosition(SceneGridsType gridType)
    {
        float xOffset = 8;
        float yOffset = 8;
                
        // The position is (8, 8, 0) whatever gridType is passed.
        gameObject.transform.localPosition = new Vector3(xOffset,yOffset,0);
    }

    private void RectangleDraw(int xMin, int yMin, int width, int height, Color color)
    {
        // Pixels are only staged; the caller must call Apply before they show.
        for (int i = xMin; i < xMin + width; i++)
        {
            for (int j = yMin; j < yMin + height; j++)
            {
                doneTexture.SetPixel(i, j, color);                
            }
        }
    }

    /// <summary>
    /// 开启所有
    /// </summary>
    public void OpenAllMask()
    {
        // Only the texture is cleared; maskMatrix is unchanged, so DrawGrid can still repaint
        // cells that were never opened.
        Color[] c = doneTexture.GetPixels();
        for (int i = 0; i < c.Length; i++)
        {
            c[i] = openedColor;

        }
        doneTexture.SetPixels(c);
        doneTexture.Apply();
    }

    public void OpenGrid(int row, int col, Vector2[] unBlockGrids)
    {
        // Nothing opens once the hero has died.
        if (Hero.GetInstance().state == ActorState.eDied)
        {
            return;
        }
        if (row < 0 || col < 0||row>=GameMacro.rows||col>=GameMacro.columns)
        {
            return;
        }

        // The first opening paints the cell clear and marks it, and that mark then blocks any
        // later repaint.
        if (!maskMatrix[row, col])
        {
            DrawGrid(row, col, openedColor);
            maskMatrix[row, col] = true;
        }

        //画出自动解锁的格子
        for (int i = 0; i < unBlockGrids.Length; i++)
        {
            // Each entry's x is the row and y the column; unBlockGrids must not be null. Cells
            // already opened or out of range are skipped by DrawGrid.
            Vector2 grid = unBlockGrids[i];
            DrawGrid((int) grid.x, (int) grid.y,maskColor);
        }
        
        // A single Apply uploads every pixel written above.
        doneTexture.Apply();
    }

    
}
