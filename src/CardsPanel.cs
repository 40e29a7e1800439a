/*
 * Lays cards out over a fixed row of target slots and slides them one step left or right, either
 * wrapping around in a loop or stopping at the ends. onRefresh waits a frame, reuses or pools one
 * CardUI per data item, and then calls onInitLayout, which gives each card a slot index before the
 * card receives its data. Keyboard axis input, drags, a test flag and cpMoveRequest all end in
 * onMove. onMove picks the cards to shift from curShowStartIdx, moves each of them one slot and
 * advances curShowStartIdx. A move is refused while the first card chosen by the previous move is
 * still animating, so repeated input does not stack animations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class CardsPanel : UIBehaviour, IEventSystemHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
{
    /// <summary>
    /// Prefix for card object names. Cards are found again by this prefix plus their index in
    /// cards, so reusing them depends on this naming.
    /// </summary>
    private const string itemSlotName = "item&";

    public enum ScrollType {
        /// <summary>
        /// 1焦点 循环
        /// </summary>
        ST_ONE_POINT_HIDE_LOOP = 0,
        /// <summary>
        /// 双焦点 有隐藏
        /// </summary>
        ST_DOUBLE_POINT_HIDE = 1

    }

    public Window parentWindow;
    /// <summary>
    /// Slot transforms a card animates to, indexed by its curPosIdx. The last index is passed to
    /// each card as its upper bound.
    /// </summary>
    public Transform[] targetTrans;
    public ScrollType scrollType;
    /// <summary>
    /// Number of slots onMove picks cards for. With fewer cards than this, onInitLayout switches to
    /// the double-point type.
    /// </summary>
    public int displayCardMaxCount = 4;
    /// <summary>
    /// Slot index in targetTrans that holds the focused card.
    /// </summary>
    public int focusPoxIdx;
    /// <summary> 卡片移动总时间 </summary>
    public float duration = 1.0f;
    /// <summary> 卡片移动最小时间 </summary>
    public float minDuration = 0.5f;
    /// <summary> 有效移动像素阈值 </summary>
    public float validPixelThreshold = 10;
    /// <summary> 卡片移动持续时间适应 </summary>
    public float durationAdapter = 100;
    public Transform cardRoot;
    public bool isLeft = true;
    public List<CardUI> cards;
    /// <summary>
    /// Drag start point in this panel's local space, set in OnBeginDrag. OnDrag measures from here,
    /// not from the previous event.
    /// </summary>
    private Vector2 m_PointerStartLocalCursor;
    private RectTransform mTrans;
    private List<int> showIdx = new List<int>();
    /// <summary>
    /// Card indices picked by the latest onMove. It may hold duplicates after wrapping or clamping,
    /// and its first entry is the busy check for the next move.
    /// </summary>
    public List<int> validMoveIds = new List<int>();
    /// <summary> 当前焦点对应的数据index </summary>
    public int curShowStartIdx;
    IList itemDatas;
    /// <summary>
    /// Blocks a second refresh until the asset callback of the current one has built all cards.
    /// </summary>
    bool canReresh = true;
    public bool impScrollTest;
    /// <summary>
    /// 是否轮盘形式 view index依然为0开始
    /// </summary>
    public bool isTur;

    // Use this for initialization
    void Awake () {
        mTrans = (RectTransform)transform;		
	}
	
    void Start()
    {
    }

	// Update is called once per frame
	void Update () {
        // One-shot test trigger. It sends -10 when isLeft, which counts as a rightward move, and
        // since 10 equals the default validPixelThreshold it gets the shortened duration.
        if (impScrollTest)
        {
            impScrollTest = false;
            onMove(isLeft ? -10 : 10);
        }
        // Any nonzero axis value calls onMove every frame. The moving check inside onMove drops
        // calls while cards are still animating.
        float hData = Input.GetAxis("Horizontal");
        if (hData != 0)
        {
            onMove(hData);
        }
    }

    /// <summary>
    /// Returns the card index range steps right or left of targetValue. In looping mode it wraps
    /// around the list; otherwise it is clamped to 0..Count-1. With 5 cards, going right by 2 from
    /// 4 gives 1 looping or 4 clamped; going left by 3 from 1 gives 3 looping or 0 clamped.
    /// </summary>
    int _moveCardMoveIdx(int targetValue, bool isRight, int range) {
        int tmp = 0;
        int tmp2 = 0;
        if (isRight)
        {
            tmp = targetValue + range;
            if (scrollType == ScrollType.ST_ONE_POINT_HIDE_LOOP)
            {
                tmp2 = tmp % cards.Count;//如果本应该移到最右侧结束位置的时候，依然考虑循环
            }
            else
            {
                tmp2 = cards.Count - 1;
                if (tmp < tmp2)
                {
                    tmp2 = tmp;
                }
            }
        }
        else
        {
            tmp = targetValue - range;
            if (tmp < 0)
            {
                tmp2 = scrollType == ScrollType.ST_ONE_POINT_HIDE_LOOP ? cards.Count + tmp : 0;//向左边移动时，如果本应该移到最左侧结束位置的时候，依然考虑循环
            }
            else
            {
                tmp2 = tmp;
            }
        }

        return tmp2;
    }

    /// <summary>
    /// Moves one step toward the tapped card and returns false if it is already the focus. At
    /// either end of the list, the card across the wrap counts as adjacent: from 0, the last card
    /// gets a positive dir, which steps curShowStartIdx down and wraps it to the last index.
    /// Elsewhere the signed index distance is passed, which only sets the direction and, at
    /// validPixelThreshold or more, the duration.
    /// </summary>
    public bool cpMoveRequest(CardUI card) {
        int curIdx = cards.IndexOf(card);
        if (curIdx == curShowStartIdx)
        {
            return false;
        }
        bool result = false;
        if (curShowStartIdx == 0)
        {
            if (curIdx == cards.Count - 1)
            {
                result = onMove(1);
            }
            else
            {
                result = onMove(-1);
            }
        }
        else if (curShowStartIdx == cards.Count - 1)
        {
            if (curIdx == 0)
            {
                result = onMove(-1);
            }
            else
            {
                result = onMove(1);
            }
        }
        else
        {
            result = onMove(curShowStartIdx - curIdx);
        }
        return result;        
    }

    /// <summary>
    /// Shifts the chosen cards one slot and steps curShowStartIdx. A negative dir sets isRight,
    /// which moves cards toward lower slot indices and raises curShowStartIdx by one; a positive
    /// dir does the reverse. The size of dir only affects animation time. Returns false while the
    /// previous move runs or when a double-point panel is already at that end. With isTur set it
    /// does nothing and returns true.
    /// </summary>
    public bool onMove(float dir)
    {
        if (!isTur)
        {
            if (validMoveIds.Count > 0 && cards[validMoveIds[0]].isMoving)
            {
                return false;
            }
            bool isRight = dir < 0;

            validMoveIds.Clear();
            // Fills validMoveIds slot by slot around the focus. Example, looping, with 6 cards, 4
            // slots, focusPoxIdx 1 and curShowStartIdx 0: a negative dir gives 5,0,1,2, while a
            // positive dir gives 5,4,0,1, taking one more card from the left.
            for (int i = 0; i < displayCardMaxCount; i++)
            {//1、找到此时面板下所有卡片中 应当获得焦点的 卡片
                if (scrollType == ScrollType.ST_ONE_POINT_HIDE_LOOP)
                {//单焦点的情况
                    if (isRight)
                    {
                        if (i < focusPoxIdx)
                        {
                            validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, false , i + 1));
                        }
                        else
                        {
                            validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, true, i - focusPoxIdx));
                        }

                    }
                    else
                    {
                        if (i < focusPoxIdx + 1)
                        {
                            validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, false, i + 1));
                        }
                        else
                        {
                            validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, true, i - 1 - focusPoxIdx));
                        }
                    }
                }
                else if (scrollType == ScrollType.ST_DOUBLE_POINT_HIDE)
                {
                    if (isRight)//老数据移动到新数据者的右侧 数据整体左移
                    {
                        if (curShowStartIdx == cards.Count - 1)
                        {
                            return false;
                        }
                        else {
                            // leftBor caps the cards taken from left of the focus at focusPoxIdx-1
                            // and at the number of cards before curShowStartIdx, so none of them
                            // get clamped onto index 0.
                            int leftBor = Mathf.Min(Mathf.Max(0, focusPoxIdx - 1), curShowStartIdx);
                            
                            if (i < focusPoxIdx)//焦点左侧
                            {
                                if (i < leftBor)
                                {
                                    validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, false, i + 1));
                                }
                            }
                            else
                            {
                                validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, true, i - focusPoxIdx));
                            }
                        }
                    }
                    else//老数据移动到新数据者的左侧 数据整体右移
                    {
                        if (curShowStartIdx == 0)
                        {
                            return false;
                        }
                        else {
                            // Moving this way allows one more card from the left, up to
                            // focusPoxIdx, but never more than exist before curShowStartIdx.
                            int leftBor = Mathf.Min(focusPoxIdx, curShowStartIdx);
                            if (i < focusPoxIdx + 1)//焦点左侧（大于0）
                            {
                                if (i < leftBor)
                                {
                                    validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, false, i + 1));
                                }
                            }
                            else
                            {
                                validMoveIds.Add(_moveCardMoveIdx(curShowStartIdx, true, i - 1 - focusPoxIdx));
                            }
                        }
                    }
                }
            }

            bool isMove = false;
            // Each picked card moves once even if validMoveIds lists it twice, because the scan
            // runs over cards rather than over the list.
            for (int i = 0; i < cards.Count; i++)
            {//找到合法poxIdx对应的cards 并设置移动的最终目标点 （i 是 cards的 索引index）
                if (validMoveIds.Contains(i))
                {
                    cards[i].setCurPosIdx(cards[i].curPosIdx + (isRight ? -1 : 1));//为了容器中的卡片 安置做准备
                    //超出左边界
                    if (cards[i].curPosIdx < 0)
                    {
                        // In looping mode, a card pushed off slot 0 reappears at the last slot and
                        // goes to the back of the draw order. In double-point mode it is held at
                        // slot 0.
                        if (scrollType == ScrollType.ST_ONE_POINT_HIDE_LOOP)
                        {//超出边界后 跳到卡片另一端
                            cards[i].curPosIdx = targetTrans.Length - 1;
                            cards[i].getTransform().SetAsFirstSibling();
                        }
                        else if (scrollType == ScrollType.ST_DOUBLE_POINT_HIDE)
                        {//超出边界后 什么都不做
                            cards[i].curPosIdx = 0;
                        }
                    }
                    else if (cards[i].curPosIdx >= targetTrans.Length)
                    {//超出右边界

                        // In looping mode, a card past the last slot wraps to slot 0 behind the
                        // others. In double-point mode it stays on the last slot.
                        if (scrollType == ScrollType.ST_ONE_POINT_HIDE_LOOP)
                        {//循环的时候，超出边界后 跳到卡片另一端
                            cards[i].setCurPosIdx(0);
                            cards[i].getTransform().SetAsFirstSibling();
                        }
                        else if (scrollType == ScrollType.ST_DOUBLE_POINT_HIDE)
                        {//超出边界后 什么都不做
                            cards[i].curPosIdx = targetTrans.Length - 1;
                        }
                    }

                    // Small input uses duration. At validPixelThreshold or more it becomes the
                    // smaller of minDuration and durationAdapter/abs(dir)*duration. With the
                    // defaults, dir 400 gives 0.25 and dir 100 gives 0.5.
                    float tmpDuration = duration;
                    float tmpFloat = Mathf.Abs(dir);
                    if (tmpFloat >= validPixelThreshold)
                    {//移动超过阈值 进行持续时间的修正
                        tmpDuration = Mathf.Min(minDuration, (durationAdapter / (tmpFloat + 0.001f)) * duration);
                    }

                    cards[i].onMove(targetTrans[cards[i].curPosIdx], tmpDuration);
                    isMove = true;

                }
            }

            if (isMove)
            {
                // Steps the focus index with wrap-around. In double-point mode the early returns
                // at either end keep it from wrapping.
                curShowStartIdx += isRight ? 1 : -1;
                if (curShowStartIdx < 0)
                {//超出左边界 成为开始
                    curShowStartIdx = cards.Count - 1;
                }
                else if (curShowStartIdx >= cards.Count)
                {//超出右边界 成为开始
                    curShowStartIdx = 0;
                }
            }
            
        }
        return true;
    }

    public virtual void OnScroll(PointerEventData data)
    {

    }
    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        m_PointerStartLocalCursor = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(mTrans, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);

    }
    public virtual void OnEndDrag(PointerEventData eventData)
    {

    }
    public virtual void OnDrag(PointerEventData eventData)
    {

        Vector2 localCursor;
        // Skips the event when the pointer cannot be mapped onto the panel's plane.
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(mTrans, eventData.position, eventData.pressEventCamera, out localCursor))
            return;


        // The delta is measured from the drag start, so it keeps growing during a drag and every
        // event asks onMove again. Dragging left (negative x) is a rightward step.
        Vector2 pointerDelta = localCursor - m_PointerStartLocalCursor;
        if (pointerDelta.x == 0)
        {
            return;
        }
        onMove(pointerDelta.x);
    }

    /// <summary>
    /// Returns every card to the pool, starting from the end of the list, and resets the focus and
    /// move state.
    /// </summary>
    void onClean() {
        curShowStartIdx = 0;
        validMoveIds.Clear();
        int idx = 0;
        while (cards.Count > 0)
        {
            idx = cards.Count - 1;
            ObjectCachePool.instance.Store<CardUI>(cards[idx], false);
            cards.RemoveAt(idx);
        }
    }

    /// <summary>
    /// Starts a refresh unless one is already running. canReresh stays false until the prefab
    /// callback has set up all cards.
    /// </summary>
    public void onRefresh(System.Object oitemDatas, bool isTur = false, string path = "Prefab/UI/Panel/FightSceneCardPrefab") {
        if (!canReresh)
        {
            return;
        }
        canReresh = false;
        StartCoroutine(_onRefresh(oitemDatas , isTur , path));
    }

    /// <summary>
    /// Clears the old cards, waits for the end of the frame, then loads the card prefab and
    /// rebuilds cards in data order. A child named item&amp; plus an index below the current child
    /// count is reused, and the rest come from the pool. With 3 children and 5 items, item&amp;0 to
    /// item&amp;2 are found and item&amp;3 and item&amp;4 are created.
    /// </summary>
    public IEnumerator _onRefresh(System.Object oitemDatas, bool isTur = false, string path = "Prefab/UI/Panel/FightSceneCardPrefab")
    {
        onClean();
        yield return new WaitForEndOfFrame();
        itemDatas = (IList)oitemDatas;
        curShowStartIdx = 0;

        int curExistChildCount = cardRoot.childCount;
        IList refreshItems = (IList)oitemDatas;
        int cardIdx = 0;
        if (refreshItems.Count < curExistChildCount)
        {//刷新的卡片少于当前容器中的卡片
            while (cards.Count > refreshItems.Count)
            {
                cardIdx = cards.Count - 1;
                ObjectCachePool.instance.Store<CardUI>(cards[cardIdx], false);
                cards.RemoveAt(cardIdx);
            }
        }

        cardIdx = 0;
        cards.Clear();
        ResourceManager.Instance().GetSignleAsset(path, new Callback<string, Object>((string bundleName, Object prefabObj) =>
        {
            GameObject tmpPrefab = prefabObj as GameObject;
            for (int i = 0; i < refreshItems.Count; i++)
            {
                System.Object cellItemData = refreshItems[i];
                CardUI tmpCardUI = null;
                if (cardIdx > curExistChildCount - 1)
                {//卡片不足 新建
                    tmpCardUI = ObjectCachePool.instance.ocpNew<CardUI>(tmpPrefab.name, tmpPrefab, cardRoot, Vector3.zero);
                    tmpCardUI.gameObject.name = string.Format("{0}{1}", itemSlotName, cardIdx);
                }
                else
                {
                    // Relies on a direct child of cardRoot carrying exactly this name.
                    tmpCardUI = cardRoot.FindChild(itemSlotName + cardIdx).GetComponent<CardUI>();
                }


                cards.Add(tmpCardUI);
                cardIdx++;

            }
            // Layout runs first so that each card's curPosIdx is set before its target slot is
            // read. Refresh is allowed again only here.
            if (cardIdx == refreshItems.Count)
            {
                onInitLayout();
                CardsPanel panel = mTrans.GetComponent<CardsPanel>();
                for (int i = 0; i < refreshItems.Count; i++)
                {
                    cards[i].onRefresh(refreshItems[i], targetTrans[cards[i].curPosIdx], panel, focusPoxIdx, targetTrans.Length - 1, scrollType);
                }
                canReresh = true;
            }
        }));
    }
    

    /// <summary>
    /// Gives each card its starting slot from focusPoxIdx. leftRang is the number of slots right of
    /// the focus, and rightRang is the first card index that wraps to the left side. Example with 6
    /// cards, 4 slots and focus 1: leftRang is 2 and rightRang is 5, so cards 0-2 take slots 1-3,
    /// cards 3-4 stack on slot 3, and card 5 goes to slot 0, the card onMove picks left of the
    /// focus.
    /// </summary>
    void onInitLayout() {
        int rightRang = Mathf.Max(0, cards.Count - focusPoxIdx);
        int leftRang = Mathf.Max(0, (displayCardMaxCount - 1) - focusPoxIdx);
        // With too few cards to fill the slots, looping is turned off, and the field keeps that
        // value for later moves.
        if (cards.Count < displayCardMaxCount)
        {
            scrollType = ScrollType.ST_DOUBLE_POINT_HIDE;
        }
        for (int i = 0; i < cards.Count; i++)
        {
            if (scrollType == ScrollType.ST_ONE_POINT_HIDE_LOOP)
            {
                if (i <= leftRang)
                {
                    cards[i].setCurPosIdx(focusPoxIdx + i);
                    // Moving each card to the front of the sibling list in turn leaves lower-index
                    // cards later in the list, so they are drawn over higher ones.
                    cards[i].getTransform().SetAsFirstSibling();
                }
                else if (i < rightRang)
                {
                    cards[i].setCurPosIdx(focusPoxIdx + leftRang);
                    cards[i].getTransform().SetAsFirstSibling();
                }
                else
                {
                    int curIdx = i - rightRang;
                    cards[i].setCurPosIdx(curIdx);
                    cards[i].getTransform().SetSiblingIndex(Mathf.Max(0, i - 1));
                }
            }
            else {
                // Without looping, every card past leftRang stacks on the last visible slot.
                if (i <= leftRang)
                {
                    cards[i].setCurPosIdx(focusPoxIdx + i);
                    cards[i].getTransform().SetAsFirstSibling();
                }
                else
                {
                    cards[i].setCurPosIdx(focusPoxIdx + leftRang);
                    cards[i].getTransform().SetAsFirstSibling();
                }
            }
        }
    }
}
