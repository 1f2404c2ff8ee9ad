/*
 * Draws one texture through the immediate-mode GUI in a rectangle given as percentages of a parent
 * rectangle. The parent is the whole screen, another DisplayTexture or a BackPanel. Awake loads
 * the texture through the tagged ResourceManager and, when there is no parent, sizes it against
 * the screen. Start then tells each direct child DisplayTexture or ButtonGeneric to recompute
 * against this object's rectangle. The texture is unloaded on disable, on destroy and on
 * application pause, and it is reloaded by name when the object is enabled again after a pause.
 */
using UnityEngine;

public class DisplayTexture : MonoBehaviour
{
    public GameObject parent;
    public string texture_Name;
    public SizeByEnum sizeBy = SizeByEnum.Width;
    public float sizePercent;
    public float posPercentX;
    public float posPercentY;
    public GUIStyle noGuiStyle;
    /// <summary>
    /// Passed to GUI.depth in every OnGUI; GUI with a lower depth is drawn on top of GUI with a
    /// higher one.
    /// </summary>
    public int guiDepth;
    protected Texture texture;
    protected Vector2 texturePos;
    protected Vector2 textureSize;
    float onePercentX;
    float onePercentY;
    protected Vector2 parentPos;
    protected Vector2 parentSize;
    protected float relationHDivW;
    protected float relationWDivH;
    /// <summary>
    /// Set on application pause so the next OnEnable reloads the texture that was unloaded.
    /// </summary>
    protected bool pausedGlobal;
    protected ResourceManager rm;

    void Awake()
    {
        InitTexture();
        WithoutParent();
    }

    void InitTexture()
    {
        // A null or empty name leaves texture null, and then CalcParams and OnGUI do nothing.
        if ((texture_Name != null) && !texture_Name.Equals(string.Empty))
        {
            rm = GameObject.FindGameObjectWithTag("ResourceManager").GetComponent<ResourceManager>();
            texture = rm.LoadResTexture(texture_Name);
        }
    }

    protected void WithoutParent()
    {
        if (!parent)
        {
            parentPos = Vector2.zero;
            parentSize.x = Screen.width;
            parentSize.y = Screen.height;
            CalcParams();
        }
    }

    void Start()
    {
        // Only direct children are updated here; each child's own Start passes the layout further
        // down.
        foreach (Transform childTransform in transform)
        {
            if (childTransform.gameObject.GetComponent<DisplayTexture>())
                childTransform.gameObject.GetComponent<DisplayTexture>().WithParent();
            else
                if (childTransform.gameObject.GetComponent<ButtonGeneric>())
                childTransform.gameObject.GetComponent<ButtonGeneric>().WithParent();
        }
    }

    public void SetParent(Transform _parent)
    {
        this.transform.parent = _parent;
        parent = _parent.gameObject;
        WithParent();
    }

    public void WithParent()
    {
        if (parent)
        {
            // If an object has both a DisplayTexture and a BackPanel, the DisplayTexture is used
            // as the parent.
            if (parent.GetComponent<DisplayTexture>())
            {
                parentPos = parent.GetComponent<DisplayTexture>().GetTexturePos();
                parentSize = parent.GetComponent<DisplayTexture>().GetTextureSize();
            }
            else if (parent.GetComponent<BackPanel>())
            {
                parentPos = parent.GetComponent<BackPanel>().GetPanelPos();
                parentSize = parent.GetComponent<BackPanel>().GetPanelSize();
            }
            else
            {
                Debug.Log(parent.gameObject.name + " can not be a parent!");
            }

            CalcParams();
        }
    }

    private void CalcParams()
    {
        // Without a loaded texture the aspect ratios can't be derived, so the size and position
        // keep their previous values.
        if (texture)
        {
            onePercentX = parentSize.x * 0.01f;
            onePercentY = parentSize.y * 0.01f;

            relationHDivW = (float)texture.height / (float)texture.width;
            relationWDivH = (float)texture.width / (float)texture.height;

            CalcSize();
            CalcPos();
        }
    }

    void OnGUI()
    {
        if (texture)
        {
            GUI.depth = guiDepth;
            GUI.DrawTexture(new Rect(texturePos.x, texturePos.y, textureSize.x, textureSize.y), texture, ScaleMode.StretchToFill, true);
        }
    }

    void OnDestroy()
    {
        Resources.UnloadAsset(texture);
    }

    public void OnDisable()
    {
        Resources.UnloadAsset(texture);
    }


    public Vector2 GetTexturePos()
    {
        return texturePos;
    }

    public Vector2 GetTextureSize()
    {
        return textureSize;
    }

    public string GetTextureName()
    {
        return texture.name;
    }

    public void SetTexturePos(Vector2 _texturePos)
    {
        texturePos = _texturePos;
    }

    /// <summary>
    /// The new texture is loaded by name, but CalcParams is not rerun, so the rectangle from the
    /// earlier layout is kept.
    /// </summary>
    public void SetTexture(string _texture_Name)
    {
        if (texture)
        {
            Resources.UnloadAsset(texture);
        }

        texture_Name = _texture_Name;
        InitTexture();
    }

    protected void CalcSize()
    {
        // Only one side comes from sizePercent, and the other follows the texture's aspect ratio.
        // Example: a parent 1000 px wide, sizePercent 20 and a 64x32 texture give a size of 200 x
        // 100. Any other sizeBy value leaves the size unchanged.
        if (sizeBy == SizeByEnum.Width)
        {
            textureSize.x = onePercentX * sizePercent;
            textureSize.y = textureSize.x * relationHDivW;
        }
        else if (sizeBy == SizeByEnum.Height)
        {
            textureSize.y = onePercentY * sizePercent;
            textureSize.x = textureSize.y * relationWDivH;
        }
    }

    protected void CalcPos()
    {
        // A percent of zero pins that edge to the parent's top-left corner; any other value marks
        // where the texture's center goes. Example: a parent at x 0 that is 1000 wide, posPercentX
        // 50 and a width of 200 give x = 500 - 100 = 400.
        if (posPercentX == 0)
        {
            texturePos.x = parentPos.x;
        }
        else
        {
            texturePos.x = parentPos.x + (onePercentX * posPercentX - textureSize.x * 0.5f);
        }

        if (posPercentY == 0)
        {
            texturePos.y = parentPos.y;
        }
        else
        {
            texturePos.y = parentPos.y + (onePercentY * posPercentY - textureSize.y * 0.5f);
        }
    }

    public void SetPosPercent(float _posPercentX, float _posPercentY)
    {
        posPercentX = _posPercentX;
        posPercentY = _posPercentY;
        CalcPos();
    }

    public Vector2 GetCenterPosition()
    {
        return new Vector2(texturePos.x + textureSize.x * 0.5f, texturePos.y + textureSize.y * 0.5f);
    }

    /// <summary>
    /// Stores the current texture's name before unloading it, so OnEnable can reload the same
    /// asset.
    /// </summary>
    public void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            pausedGlobal = true;
            if (texture)
            {
                texture_Name = texture.name;
            }

            Resources.UnloadAsset(texture);
        }
    }

    public void OnEnable()
    {
        if (pausedGlobal)
        {
            if ((texture_Name != null) && !texture_Name.Equals(string.Empty))
            {
                texture = rm.LoadResTexture(texture_Name);
            }

            pausedGlobal = false;
        }
    }
}
