// The game's UIRoot class, written from its callers (TankLoader, LoadLevelPanel, HelperUtils, the battle UI...).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "UIRoot" object of the first scene: its canvas ("UIRoot/Canvas", whose WT_* children UIManager
/// layers windows under), the camera that renders it, the canvas's raycaster (switched off while
/// loading) and childCanvasObj, an inactive full-screen object that callers switch on to catch a tap
/// anywhere. References not set on the object are looked up under it by those names ("Canvas",
/// "ChildCanvas"; the first Camera).
/// </summary>
public class UIRoot : MonoBehaviour
{
    public static UIRoot instance;

    public Camera UICamera;
    public Canvas uiCanvas;
    public GameObject childCanvasObj;
    public GraphicRaycaster graphicRaycaster;

    private bool sized_ = false;
    private Vector2 screenSize_;
    private Vector2 pixelRatio_;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        if (uiCanvas == null)
        {
            Transform canvasTrans = transform.Find("Canvas");
            if (canvasTrans != null)
            {
                uiCanvas = canvasTrans.GetComponent<Canvas>();
            }
        }
        if (graphicRaycaster == null && uiCanvas != null)
        {
            graphicRaycaster = uiCanvas.GetComponent<GraphicRaycaster>();
        }
        if (UICamera == null)
        {
            UICamera = GetComponentInChildren<Camera>(true);
        }
        if (childCanvasObj == null && uiCanvas != null)
        {
            Transform childTrans = uiCanvas.transform.Find("ChildCanvas");
            if (childTrans != null)
            {
                childCanvasObj = childTrans.gameObject;
            }
        }
    }

    /// <summary>
    /// Takes the UI's size once the game is set up (TankLoader, after the config is read); ScreenSize and
    /// PixelRatio report that size from then on.
    /// </summary>
    public void UIInit()
    {
        measure();
    }

    /// <summary>
    /// Size of the screen in UI units: the canvas's size, or the screen's pixels when the canvas has none.
    /// </summary>
    public Vector2 ScreenSize()
    {
        if (!sized_)
        {
            measure();
        }
        return screenSize_;
    }

    /// <summary>
    /// UI units per screen pixel on each axis, so a drag in pixels turns into a distance in UI units.
    /// </summary>
    public Vector2 PixelRatio()
    {
        if (!sized_)
        {
            measure();
        }
        return pixelRatio_;
    }

    private void measure()
    {
        Vector2 pixels = new Vector2(Screen.width, Screen.height);
        screenSize_ = pixels;
        if (uiCanvas != null)
        {
            RectTransform canvasRect = uiCanvas.transform as RectTransform;
            if (canvasRect != null && canvasRect.rect.width > 0f && canvasRect.rect.height > 0f)
            {
                screenSize_ = canvasRect.rect.size;
            }
        }
        pixelRatio_ = Vector2.one;
        if (pixels.x > 0f && pixels.y > 0f)
        {
            pixelRatio_ = new Vector2(screenSize_.x / pixels.x, screenSize_.y / pixels.y);
        }
        sized_ = true;
    }
}
