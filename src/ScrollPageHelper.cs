/*
 * Makes a horizontal ScrollRect snap page by page, with one page per child of its content. onInit,
 * called from Start, sets page 0 and builds a float tween whose changes write
 * horizontalNormalizedPosition. Drag begin stops that tween. Drag end calls onFitPos, which
 * chooses a page from the current position and the previous page. onScrollMoveTo clamps the index,
 * stores it as curIdx, and then either tweens to index/(count-1) or jumps there directly. The
 * page-changed event fires when a tween reports completion, or immediately after a jump.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(EventTrigger))]
public class ScrollPageHelper : MonoBehaviour {

    public ScrollRect scrollRectObj;
    public float sensitivityValue;

    public float maxScrollTime = 0.8f;
    public float minScrollTime = 0.1f;


    private MFloatTween tweenValue;
    private MTweenRunner<MFloatTween> tweenRunner;

    private int curIdx;

    [System.Serializable]
    public class PageChangedEvent : UnityEngine.Events.UnityEvent<int> { }


    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("onChangedPage")]
    private PageChangedEvent m_onChangedPage = new PageChangedEvent();

    public PageChangedEvent onChangedPage
    {
        get { return m_onChangedPage; }
        set { m_onChangedPage = value; }
    }

	// Use this for initialization
	void Start () {
        onInit();
	}

    void OnDestroy() {
        onChangedPage.RemoveAllListeners();
    }

    void onInit() {
        if (scrollRectObj == null) {
            Logger.Log(string.Format("Miss Component {0}", "ScrollRect"), "red");
        }

        curIdx = 0;
        //current setting only allow one time sub(for saving performance)
        onChangedPage.RemoveAllListeners();

        tweenValue = new MFloatTween();
        tweenValue.AddOnChangedCallback(tweenChanged);

        tweenRunner = new MTweenRunner<MFloatTween>();
        tweenRunner.Init(this);

    }

    public void onNextPage() {
        onScrollMoveTo(curIdx + 1);
    }

    public void onPrePage() {

        onScrollMoveTo(curIdx - 1);
    }

    public void onScrollDragBegin(BaseEventData eventData) {
        if (tweenRunner != null) {
            tweenRunner.StopTween(); //stop billing effect
        }
    }

    public void onScrollDragEnd(BaseEventData eventData) {
        if (tweenRunner != null) {
            onFitPos();
        }
    }

    void onFitPos() {
        int cnt = scrollRectObj.content.childCount;
        // Normalized distance between neighbouring pages. For example, 5 children give 0.25.
        float unitL = 1/ ((float)cnt -1); //move unitLength

        int startPos = (int)(scrollRectObj.horizontalNormalizedPosition / unitL);

        // Example: at position 0.6 with a unit of 0.25, startPos is 2 and the remainder is 0.1.
        float modLength = scrollRectObj.horizontalNormalizedPosition % unitL;

        //float 敏感度
        if (startPos < curIdx && modLength > (0.5f - 0.05f) + (0.05f * sensitivityValue) ||
            startPos == curIdx && modLength > (0.05f - 0.05f * sensitivityValue)) {
            ++startPos;
        }

        onScrollMoveTo(startPos);
    }



    public void onScrollMoveTo(int nextIdx, bool isAnimation = true)
    {
        int cnt = scrollRectObj.content.childCount;

        // Out-of-range requests from onNextPage or onPrePage stop at the first or last page.
        nextIdx = Mathf.Clamp(nextIdx, 0, cnt - 1);

        curIdx = nextIdx;

        // Stopping first lets the new tween start from the current position rather than racing the
        // old one.
        tweenRunner.StopTween();
        //scroll global normalize
        float unitL = cnt > 1 ? 1 / (float)(cnt - 1) : 0f; //move unitLength

        if (isAnimation)
        {
            tweenValue.startValue = scrollRectObj.horizontalNormalizedPosition ;
            tweenValue.targetValue = (float)curIdx * unitL;
            // Duration scales with normalized distance, so a full-width move takes maxScrollTime.
            // Example: a distance of 0.5 takes 0.4 seconds, and no move is shorter than
            // minScrollTime.
            tweenValue.duration = Mathf.Max(minScrollTime, Mathf.Abs(tweenValue.targetValue - tweenValue.startValue) * (maxScrollTime));
            tweenRunner.StartTween(tweenValue);

        }
        else {
            scrollRectObj.horizontalNormalizedPosition = (float)curIdx * unitL;

            m_onChangedPage.Invoke(curIdx);
        }
    }



    void tweenChanged(float newVal, float floatPercentage)
    {
        if (scrollRectObj != null) {
            scrollRectObj.horizontalNormalizedPosition = newVal;
        }

        // The event fires only when the tween reports exactly 1, so a tween stopped partway never
        // announces a page.
        if (floatPercentage == 1) {
            m_onChangedPage.Invoke(curIdx);
        }
    }

}
