// The game's ItemPanel class, written from the windows that fill their lists through it.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// List filler, placed on a scroll view's content. itpRefreshItem loads the item prefab, takes one pooled
/// item per data element as a child of this transform, in data order, and hands each its element through
/// IPanelItem.itemRefresh. Rows of a list that pages in (toBottomCallback, pageCount) are appended with
/// itmPushRereshItemsToEnd.
/// </summary>
public class ItemPanel : MonoBehaviour
{
    /// <summary>
    /// Height of one row (with the layout's spacing), measured on the rows after each fill.
    /// </summary>
    public int cellHeight;

    /// <summary>
    /// Rows per page: a page that brings fewer is the last one.
    /// </summary>
    [HideInInspector]
    public int pageCount;

    /// <summary>
    /// Called when the list is scrolled to its bottom; true means a next page was asked for, and no
    /// further call comes until it arrives.
    /// </summary>
    [HideInInspector]
    public CallbackRetBool toBottomCallback;

    private ScrollRect itpScr_;
    private List<ObjectCache> items_ = new List<ObjectCache>();
    private GameObject itemPrefab_;
    private bool waitPage_ = false;
    private bool lastPage_ = false;

    /// <summary>
    /// The scroll view this list scrolls in.
    /// </summary>
    public ScrollRect itpScr
    {
        get
        {
            if (itpScr_ == null)
            {
                itpScr_ = GetComponentInParent<ScrollRect>();
            }
            return itpScr_;
        }
    }

    void Start()
    {
        if (itpScr != null)
        {
            itpScr.onValueChanged.AddListener(onScrollChanged);
        }
    }

    /// <summary>
    /// A list destroyed (with its window) switches off the rows that go with it, as storing them would
    /// (objDisable), so that a row stops listening to what it listened to since objEnable.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < items_.Count; ++i)
        {
            if (items_[i] != null && items_[i].mTrans.parent == transform)
            {
                items_[i].objDisable();
            }
        }
        items_.Clear();
    }

    public void itpRefreshItem<T>(IEnumerable<T> datas, string prefabPath, Callback finishCallback = null, int selectIdx = -1, bool resetScroll = true, bool isUpdate = false)
    {
        itpRefreshItem((IEnumerable)datas, prefabPath, finishCallback, selectIdx, resetScroll, isUpdate);
    }

    /// <summary>
    /// Fills the list with one row per element of datas (null is an empty list). isUpdate refreshes the
    /// rows already shown in place (same prefab) instead of storing them and taking new ones; resetScroll
    /// puts the scroll view back at its start. The row at selectIdx, if any, then gets OnSelectItem, and
    /// finishCallback runs last, with the rows in place.
    /// </summary>
    public void itpRefreshItem(IEnumerable datas, string prefabPath, Callback finishCallback = null, int selectIdx = -1, bool resetScroll = true, bool isUpdate = false)
    {
        ResourceManager.Instance().GetSignleAsset(prefabPath, delegate (string bundleName, Object prefabObj)
        {
            GameObject prefab = prefabObj as GameObject;
            if (prefab == null)
            {
                Logger.LogError(string.Format("[BUG]load item failure {0}", prefabPath), "red");
                return;
            }
            if (!isUpdate || itemPrefab_ != prefab)
            {
                itmClean();
            }
            itemPrefab_ = prefab;
            waitPage_ = false;
            lastPage_ = false;

            int count = fillItems(datas, 0);
            while (items_.Count > count)
            {
                ObjectCachePool.instance.Store(items_[items_.Count - 1]);
                items_.RemoveAt(items_.Count - 1);
            }
            if (pageCount > 0 && count < pageCount)
            {
                lastPage_ = true;
            }
            measureCell();

            if (resetScroll && !isUpdate && itpScr != null)
            {
                itpScr.verticalNormalizedPosition = 1f;
                itpScr.horizontalNormalizedPosition = 0f;
            }
            if (selectIdx >= 0 && selectIdx < items_.Count)
            {
                items_[selectIdx].SendMessage("OnSelectItem", SendMessageOptions.DontRequireReceiver);
            }
            if (finishCallback != null)
            {
                finishCallback();
            }
        });
    }

    /// <summary>
    /// Stores every row back in the pool.
    /// </summary>
    public void itmClean()
    {
        for (int i = 0; i < items_.Count; ++i)
        {
            ObjectCachePool.instance.Store(items_[i]);
        }
        items_.Clear();
        waitPage_ = false;
        lastPage_ = false;
    }

    /// <summary>
    /// Appends a page of rows after those shown, with the prefab of the last fill.
    /// </summary>
    public void itmPushRereshItemsToEnd(IEnumerable datas)
    {
        waitPage_ = false;
        if (itemPrefab_ == null)
        {
            return;
        }
        int before = items_.Count;
        int count = fillItems(datas, before);
        if (pageCount > 0 && count - before < pageCount)
        {
            lastPage_ = true;
        }
        measureCell();
    }

    private int fillItems(IEnumerable datas, int start)
    {
        int idx = start;
        if (datas == null)
        {
            return idx;
        }
        foreach (object data in datas)
        {
            ObjectCache item = idx < items_.Count ? items_[idx] : null;
            if (item == null)
            {
                item = ObjectCachePool.instance.ocpNew<ObjectCache>(itemPrefab_.name, itemPrefab_, transform, Vector3.zero);
                if (idx < items_.Count)
                {
                    items_[idx] = item;
                }
                else
                {
                    items_.Add(item);
                }
            }
            item.mTrans.SetAsLastSibling();
            // Rows are named "<prefab>&<index>": the items read their place in the list from it.
            item.name = itemPrefab_.name + "&" + idx;
            IPanelItem panelItem = item as IPanelItem;
            if (panelItem != null)
            {
                panelItem.itemRefresh(data);
            }
            ++idx;
        }
        return idx;
    }

    private void measureCell()
    {
        if (items_.Count == 0)
        {
            return;
        }
        RectTransform row = items_[0].mTrans as RectTransform;
        if (row == null || row.rect.height <= 0f)
        {
            return;
        }
        float height = row.rect.height;
        VerticalLayoutGroup layout = GetComponent<VerticalLayoutGroup>();
        if (layout != null)
        {
            height += layout.spacing;
        }
        cellHeight = Mathf.RoundToInt(height);
    }

    private void onScrollChanged(Vector2 position)
    {
        if (toBottomCallback == null || waitPage_ || lastPage_ || items_.Count == 0)
        {
            return;
        }
        if (position.y <= 0f)
        {
            waitPage_ = toBottomCallback();
        }
    }
}
