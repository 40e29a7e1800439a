/*
 * Lets the mouse drag an object across the screen plane at its current depth, with virtual hooks
 * for subclasses. OnMouseDown runs as a coroutine: dgiDraggingBegin can veto the drag, then each
 * physics step the cursor's world point plus the grab offset is clamped to the screen margin and
 * applied when dgiDrigging accepts it, until the button is released or canDrag turns false, and
 * dgiDriaggingEnd runs last.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]//如果你要让一个物体可以拖放的话。就必须添加这一个组件。
public class DragItem : MonoBehaviour
{

    protected Transform mTranform;
    public float moveLimitDistanceX = 200f;
    public float moveLimitDistanceY = 100f;
    public bool canDrag = true;
    // Use this for initialization
    void Start()
    {
        OnStart();
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void OnStart()
    {
        // OnMouseDown reads mTranform, so Start (or a subclass) must have run OnStart before a
        // drag begins.
        mTranform = transform;
    }

    /// <summary>
    /// 开始拖拽
    /// </summary>
    protected virtual bool dgiDraggingBegin()
    {
        return true;
    }

    /// <summary>
    /// 结束拖拽
    /// </summary>
    protected virtual bool dgiDriaggingEnd()
    {
        return true;
    }

    /// <summary>
    /// 限制范围
    /// </summary>
    protected Vector3 dgiFitNewWordPos(Vector3 newWorldPos)
    {
        // The position is clamped to a 50-pixel margin inside the game window and mapped
        // back to world space only when clamping changed it.
        var ssPos = Camera.main.WorldToScreenPoint(newWorldPos);
        // E.g. on an 800-pixel-wide screen x = 780 becomes 750, while x = 400 stays.
        var posX = Mathf.Max(50, Mathf.Min(Screen.width - 50, ssPos.x));
        var posY = Mathf.Max(50, Mathf.Min(Screen.height - 50, ssPos.y));
        var posZ = ssPos.z;
        var fitSSPos = new Vector3(posX, posY, posZ);
        if (fitSSPos != ssPos)
        {
            return Camera.main.ScreenToWorldPoint(fitSSPos);
        }
        return newWorldPos;
    }

    /// <summary>
    /// 拖拽过程中的回调
    /// </summary>
    protected virtual bool dgiDrigging(Vector3 newWorldPos)
    {
        bool returnValue = true;

        var newScreenPos = Camera.main.WorldToScreenPoint(newWorldPos);
        return returnValue;
    }

    protected Vector2 dgiIgnoreZ(Vector3 target)
    {
        return new Vector2(target.x, target.y);
    }

    public IEnumerator OnMouseDown()
    {
        if (!dgiDraggingBegin())
        {
            yield break;
        }

        Vector3 screenPosition = Camera.main.WorldToScreenPoint(mTranform.position);
        // Offset between the object and the cursor's world point at the object's screen depth, so
        // the object keeps its grab point instead of jumping to the cursor.
        Vector3 offset = mTranform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z));
        while (Input.GetMouseButton(0) && this.gameObject != null && canDrag)
        {
            Vector3 newWorldPos = offset + Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z));
            newWorldPos = dgiFitNewWordPos(newWorldPos);
            if (dgiDrigging(newWorldPos))
            {
                mTranform.position = newWorldPos;
            }
            yield return new WaitForFixedUpdate();
        }
        dgiDriaggingEnd();
    }
}
