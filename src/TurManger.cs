/*
 * Tracks the player's tutorial progress and builds the on-screen guidance for each step. The
 * current tutorial ID is saved in PlayerPrefs per user id and reconciled with the server's guide
 * value. TurSuccess advances it, skipping some IDs, and ends the tutorial when the next ID has no
 * trigger entry in the tutorial data. The showTurModel methods open TutorialWindow with the next
 * message index. The Create methods place notice bubbles, hand pointers and image notices under
 * target transforms and record them so the Destory methods can remove them. MaskBackground turns
 * on the shared mask canvas and lifts one object by giving it an overriding Canvas, which
 * DestoryLastCanvas later turns back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class TurManger : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it stays null until this component has awoken; other classes and
	/// several methods here reach the manager through it.
	/// </summary>
	public static TurManger instance;

	/// <summary>
	/// 0 means the tutorial is finished or skipped; any other value is the tutorial currently
	/// running.
	/// </summary>
	private int curTutorialID = 1;
	/// <summary>
	/// Index of the next message within the current tutorial, while lastmodelId holds the one being
	/// shown; both go back to 1 when a tutorial advances.
	/// </summary>
	public int modelID = 1;
	public int lastmodelId = 1;
	/// <summary>
	/// Second placeholder of contentkey for notices; CreateTurNotice advances it only when no
	/// notiID is given, CreateTurNotice2 always does.
	/// </summary>
	public int noticeID = 1;
    /// <summary>
    /// ID that TurSuccess just completed; notices use it instead of curTutorialID while turReturn
    /// is true.
    /// </summary>
    private int lastTutorialID = 0;
    GameObject tmpMaskObj;
    GameObject tmpMask2Obj;
    public int ImageIdx = 0;

    public GameObject turNotice;
    public GameObject turNotice2;
    public GameObject turImage;
    public GameObject turImage2;
    public GameObject turNoticeHand;
    public GameObject turNoticeHand2;
    public GameObject aniImgTransImg;

    public GameObject maskCanvas;
    public GameObject tutorialHandPrefab;

    public Image maskCanvasImage;


    private GameObject turNoticeObj = null;
    private GameObject turImageNoticeObj = null;
    private GameObject turNoticeHandObj = null;

    /// <summary>
    /// Hands in creation order; DestoryNoticeHand removes from the front, so the oldest hand goes
    /// first.
    /// </summary>
    private List<GameObject> handList = new List<GameObject>();
    private List<GameObject> noticeList = new List<GameObject>();
    [HideInInspector]
    public bool turReturn = false;
    public bool battleTur = false;
    /// <summary>
    /// Localisation key pattern of tutorial ID and notice index, e.g. tutorial 6 and notice 2 give
    /// "tutorial2_6_2".
    /// </summary>
    private string contentkey = "tutorial2_{0}_{1}";

    /// <summary>
    /// Objects lifted by createCanvas2; DestoryLastCanvas reverts and clears them.
    /// </summary>
    private List<GameObject> lastObjList = new List<GameObject>();

    public List<GameObject> turwinList = new List<GameObject>();

    private Canvas creatCa;
    private CanvasGroup creatCg;
    private GraphicRaycaster creatGr;
    private GameObject lastObj;

    /// <summary>
    /// When true, the next TurSuccess ends the tutorial whatever the tutorial data says.
    /// </summary>
    public bool closeTur = false;
    public bool isTuring = false;

    MTweenRunner<TweenVector3> chestBoxAnimation = new MTweenRunner<TweenVector3>();
    TweenVector3 scaleTw;

    /// <summary>
    /// Sorting order given to the overriding canvas of each lifted object.
    /// </summary>
    int initOrder = 4;
    int curIndex = 1;
    int curIndex2 = 1;
    /// <summary>
    /// Highest progress value sent to the server: the integer part is the tutorial ID, the fraction
    /// is the step divided by 100. Starting at -1 lets the first report through.
    /// </summary>
    float curSmallStep = -1;
    /// <summary>
    /// Tutorial ID of the last window request made by showTurModel.
    /// </summary>
    public int lastTriggerTutIdx = -1;

    /// <summary>
    /// Handed from createCanvas to createCanvas2.
    /// </summary>
    GameObject tmpTargetObj;

    void Awake()
    {
        instance = this;
    }

    public int GetCurTutorialID()
    {
        return curTutorialID;
    }

    public void CloseTur()
    {
        // Stores 0 locally and reports 0 to the server when a room handle exists, which marks the
        // tutorial as finished.
        curTutorialID = 0;
        SetLocalTutorialID();
        if (Player.instance.roomHandle != null) {
            Player.instance.roomHandle.sevNewFinishRequest(curTutorialID);
        }
    }


    /// <summary>
    /// Reconciles the local ID with the server's guide value and returns the result. If the server
    /// is ahead, a local 0 stays 0 and is sent again; otherwise the local ID takes the server's
    /// value and is saved. If the server is behind, a nonzero server value is sent the local ID,
    /// while a server value of 0 forces the local ID to 0. Example: local 3, guide 6 gives 6; local
    /// 6, guide 3 sends 6 and returns 6. Equal values change nothing, and curSmallStep is reset to
    /// the ID in all cases.
    /// </summary>
    public int getLastTutorialGUID()
    {
		int finalID = curTutorialID;
        if (Player.instance.user != null) {
            if (Player.instance.user.guide > curTutorialID) {
                if (curTutorialID == 0) {
                    if (Player.instance.roomHandle != null) {
                        Player.instance.roomHandle.sevNewFinishRequest(curTutorialID);
                    }
                }
                else {
                    curTutorialID = Player.instance.user.guide;
                    SetLocalTutorialID();
                }
				finalID = curTutorialID;
            }
            else if (Player.instance.user.guide < curTutorialID) {
                if (Player.instance.user.guide != 0) {
                    if (Player.instance.roomHandle != null) {
                        Player.instance.roomHandle.sevNewFinishRequest(curTutorialID);
                    }
                }
                else {
                    curTutorialID = Player.instance.user.guide;
                    SetLocalTutorialID();
                }
				finalID = curTutorialID;
            }
        }
        else {
            Logger.LogError("player.instance.user null", "red");
        }
        curSmallStep = curTutorialID;
		return finalID;
    }

    public bool isIgnoreTutorial()
    {
        // A config value of 0 means the tutorial is skipped completely.
        int tempDtcRes = DataAccessor.instance.configGetData().dtcGetTurInitStart();
        return tempDtcRes == 0;
    }
    
    public void GetLocalTutorialID()
    {
        if (Player.instance.user != null) {
            // Key is "TutorialID" plus the user id; 1 is used when nothing has been stored yet.
            int tempLocalID = PlayerPrefs.GetInt(string.Format("TutorialID{0}", Player.instance.user.id), 1);
            // The skip setting overrides any saved progress with 0.
            curTutorialID = isIgnoreTutorial() ? 0 : tempLocalID;
        }
        else {
            Logger.LogError("player.instance.user null", "red");
        }
        // Runs even without a user, in which case curTutorialID keeps its previous value.
        InitTur();
    }

    public void SetLocalTutorialID()
    {
        // Needs Player.instance.user, because its id forms the key.
        PlayerPrefs.SetInt(string.Format("TutorialID{0}",Player.instance.user.id), curTutorialID);
    }

    public void SetStateByTutorialID(string turID, int stateVal)
    {
        instance.isTuring = false;
        // Per-tutorial states use the same prefix with turID appended; storing one also clears
        // isTuring.
        PlayerPrefs.SetInt(string.Format("TutorialID{0}{1}", Player.instance.user.id, turID), stateVal);
    }

    public int GetStateByTutorialID(string turID)
    {
        int state = PlayerPrefs.GetInt(string.Format("TutorialID{0}{1}", Player.instance.user.id, turID), 0);

        return state;
    }

	/// <summary>
	/// Resets the per-tutorial counters and flags; curTutorialID itself is left as it is.
	/// </summary>
	public void InitTur()
	{
		modelID = 1;
		lastmodelId = 1;
		noticeID = 1;
        lastTutorialID = 0;
        battleTur = false;
        isTuring = false;
        turReturn = false;
    }

    public void releseTur(){

        // Removes the current guidance objects before the counters are reset.
        cleanAll();

        InitTur();
    }

    public void SmallStep(int idx,int idx2)
	{        
		// Example: idx 6 and idx2 3 give 6.03. It is reported only if higher than curSmallStep, so
		// 6.03 is ignored once 6.05 or 7 has been sent.
		var sp = HelperUtils.hlpObjectToFloat(idx) + idx2 / 100f;
        if (sp > curSmallStep) {
            curSmallStep = sp;
            Player.instance.roomHandle.sevNewFinishRequest(curSmallStep);
            Logger.Log(string.Format("<color=yellow>{0}</color>", idx), "white");
            Logger.Log(string.Format("<color=yellow>{0}</color>", HelperUtils.hlpObjectToFloat(idx) + idx2 / 100f),"white");
        }
	}

   
    public void TurSuccess(bool canDistory = true)
	{
        // Passing false keeps the mask showing across the advance.
        if (canDistory)
        {
            disEnableMask();
        }

        // Does nothing once the tutorial is finished (ID 0).
        if (curTutorialID != 0)
        {

            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_TUTORIAL_FINISHED.ToString(),
                  new Dictionary<string, string>() {
                            {"tutorialId", curTutorialID.ToString()}
                  });

            turReturn = true;

            // The completed ID is kept for turReturn notices, and the message indices restart for
            // the next tutorial.
            lastTutorialID = curTutorialID;
            modelID = 1;
            lastmodelId = 1;
            curTutorialID++;

            // 1 advances to 3, and 3 or 4 advance to 6, so IDs 2, 4 and 5 are never reached by
            // advancing.
            if (curTutorialID == 2)
            {
                curTutorialID = 3;
            }
            else if (curTutorialID == 4 || curTutorialID == 5  )
            {
                curTutorialID = 6;
            }

            // Removes every guidance object and lifted canvas from the finished tutorial.
            DestoryMask();
            DestoryALLNotice();
            DestoryALLHand();
            DestoryLastCanvas();

            // Stays true unless the new ID has an entry with ontrigger set; a missing or
            // non-trigger entry ends the whole tutorial.
            bool tempFlag = true;
            List<TutorialInfo> tutorList = DataAccessor.instance.tutGetData().getTurList();

            for (int i = 0; i < tutorList.Count; i++)
            {
                if (curTutorialID == tutorList[i].idx && tutorList[i].ontrigger)
                {
                    tempFlag = false;
                    break;
                }                
            }            

            if (closeTur)
            {
                curTutorialID = 0;
                isTuring = false;
				Messenger.Broadcast(GameEvents.EVT_TUTORIAL_OVER.ToString());
            }
            else if (tempFlag)
            {
                curTutorialID = 0;
                isTuring = false;
				Messenger.Broadcast(GameEvents.EVT_TUTORIAL_OVER.ToString());
            }

            // Reports the new ID unless more detailed progress is already recorded: with
            // curSmallStep 3.04 and new ID 6 it sends 6, but with 6.02 and new ID 6 nothing is
            // sent.
            if (curTutorialID == 0 || curSmallStep < curTutorialID)
            {
                curSmallStep = curTutorialID;
                Player.instance.roomHandle.sevNewFinishRequest(curTutorialID);
            }

            // Saved locally after every advance, including when the tutorial has just ended with
            // 0.
            SetLocalTutorialID();          
        }
    }
    //创建气泡
    public void showTurModel(Callback Pointfuc = null, bool com = true, bool isMask = true, int countCom = 0, string locStr = null, bool isFullString = false)
    {
        // Clears the mask and lifted objects first when isMask is set. The method then uses up the
        // next message index of the current tutorial and opens TutorialWindow only while that
        // index is within getTurCnum. Past the end, the index still grows and isTuring is still
        // set, but no window opens.
        if (isMask)
        {
            instance.disEnableMask();
            instance.DestoryLastCanvas();
        }

        lastmodelId = modelID;
        modelID++;
        lastTriggerTutIdx = curTutorialID;
        isTuring = true;

        if (lastmodelId <= DataAccessor.instance.tutGetData().getTurCnum(curTutorialID))
        {
            UIManager.UIMShowWindow("TutorialWindow", new Dictionary<string, object>()
                {
                    {"TutorialID",curTutorialID},
                    {"contentkey_pos",lastmodelId},
                    {"cb",Pointfuc},
                    {"communication",com},
                    {"showMask",isMask},
                    {"count",countCom},
                    {"locStr",locStr},
                    {"isFullString",isFullString}
                }, WindowType.WT_WINDOW, TweenType.ZOOM);
        }
    }

    public void showTurModel(int turID, Callback Pointfuc = null, bool com = true, bool isMask = true, int countCom = 0, string locStr = null, bool isFullString = false, int modelId = 0)
    {
        if (isMask)
        {
            instance.disEnableMask();
            instance.DestoryLastCanvas();
        }
        // A nonzero modelId restarts the sequence there: modelId 3 shows message 3 and leaves
        // modelID at 4.
        if (modelId != 0)
        {
            modelID = modelId;
        }
        lastmodelId = modelID;
        modelID++;
        // Records the passed ID, not curTutorialID, so windows can be opened for a tutorial other
        // than the current one.
        lastTriggerTutIdx = turID;
        isTuring = true;

        if (lastmodelId <= DataAccessor.instance.tutGetData().getTurCnum(turID))
        {
            UIManager.UIMShowWindow("TutorialWindow", new Dictionary<string, object>()
                {
                    {"TutorialID",turID},
                    {"contentkey_pos",lastmodelId},
                    {"cb",Pointfuc},
                    {"communication",com},
                    {"showMask",isMask},
                    {"count",countCom},
                    {"locStr",locStr},
                    {"isFullString",isFullString}
                }, WindowType.WT_WINDOW, TweenType.ZOOM);
        }
    }

    public void BroadcastTutorialMsg(string msgKey, string info)
    {
        Messenger.Broadcast<string>(msgKey, info);
    }
    public void updatePosition(GameObject targetObj,GameObject tc)
    {   
        RectTransform trans = (RectTransform)targetObj.transform;
        RectTransform trans2 = (RectTransform)tc.transform;

        // Copies anchors, pivot and offsets; the world position is assigned last so that tc ends
        // up exactly where targetObj is.
        trans2.anchoredPosition = trans.anchoredPosition;
        trans2.anchoredPosition3D = trans.anchoredPosition3D;
        trans2.anchorMax = trans.anchorMax;
        trans2.anchorMin = trans.anchorMin;
        trans2.pivot = trans.pivot; 
        trans2.offsetMax = trans.offsetMax;
        trans2.offsetMin = trans.offsetMin;
        trans2.transform.position = trans.transform.position; 
    }

    /// <summary>
    /// Creates a notice bubble at local position vc under targetObj and fills its Text child from
    /// contentkey. A nonzero curTurID or notiID replaces the tutorial ID or notice index. Example:
    /// curTutorialID 6, noticeID 2 and no overrides give "tutorial2_6_2" and leave noticeID at 3.
    /// </summary>
    public GameObject CreateTurNotice(Transform targetObj, Vector3 vc, Callback cb = null, bool isReturn = false,bool isdeletelast = true,int curTurID = 0,int notiID = 0, int step = 0, int textDefaultWidth = 200)
	{
        if (isdeletelast)
        {
            DestoryNotice();
        }
        
        GameObject tempObj = GameObject.Instantiate(turNotice);
        Transform tempTrans = tempObj.transform;
        tempTrans.SetParent(targetObj);
        tempTrans.localScale = Vector3.one;
        tempTrans.localPosition = vc;

        Transform tf = tempTrans.FindChild("Text");
        if (!turReturn)
        {
            tf.GetComponent<Text>().text = Localization.Get(string.Format(contentkey,(curTurID == 0 ? (curTutorialID) : curTurID), notiID == 0 ? noticeID : notiID));
            // A width of 0 keeps the prefab's own preferred width.
            if (textDefaultWidth != 0) {
                tf.GetComponent<LayoutElement>().preferredWidth = textDefaultWidth;
            } 
            // Looks up the tutorial before the current one, at least 1, so current ID 6 checks
            // entry 5. A step is reported only when that entry is a trigger tutorial, is not named
            // tutorial_battle_test, and step is nonzero.
            string turName =  DataAccessor.instance.tutGetData().getTurName((curTutorialID - 1 <= 0 ? 1 : curTutorialID - 1));
            bool trigger = DataAccessor.instance.tutGetData().getTur((curTutorialID - 1 <= 0 ? 1 : curTutorialID - 1)).ontrigger;

            if (!turName.Equals("tutorial_battle_test") && trigger && step != 0)
            {
                instance.SmallStep(instance.curTutorialID, step);
            }
        }
        else
        {

            // While turReturn is set, the text and step report use the tutorial just completed
            // instead.
            tf.GetComponent<Text>().text = Localization.Get(string.Format(contentkey,(curTurID == 0 ? (lastTutorialID) : curTurID), notiID == 0 ? noticeID : notiID));
            if (textDefaultWidth != 0) {
                tf.GetComponent<LayoutElement>().preferredWidth = textDefaultWidth;
            }
            string turName = DataAccessor.instance.tutGetData().getTurName(lastTutorialID - 1 <= 0 ? 1 : lastTutorialID - 1);
            bool trigger = DataAccessor.instance.tutGetData().getTur(lastTutorialID - 1 <= 0 ? 1 : lastTutorialID - 1).ontrigger;

            if (!turName.Equals("tutorial_battle_test") && trigger && step != 0)
            {
                instance.SmallStep(instance.lastTutorialID, step);
            }
        }
        // An explicit notiID leaves the shared counter untouched.
        if (notiID == 0)
        {
            noticeID++;
        }
        // Only the newest notice is tracked for DestoryNotice, while all of them go into
        // noticeList.
        turNoticeObj = tempObj;
        noticeList.Add(tempObj); 
        
		// The callback runs right after creation, not when the notice is clicked.
		if(cb != null) cb();
		return tempObj;
	}

	/// <summary>
	/// Uses the turNotice2 prefab at the target's origin, has no ID overrides, and always advances
	/// noticeID.
	/// </summary>
	public GameObject CreateTurNotice2(Transform targetObj, bool isdeletelast = true, int textDefaultWidth = 200)
	{
        if (isdeletelast)
        {
            DestoryNotice();
        }

		GameObject tempObj = GameObject.Instantiate(turNotice2);
		Transform tempTrans = tempObj.transform;
		tempTrans.SetParent(targetObj);
		tempTrans.localScale = Vector3.one;
		tempTrans.localPosition = Vector3.zero;

		Transform tf = tempTrans.FindChild("Text");
        if (!turReturn)
        {
            tf.GetComponent<Text>().text = Localization.Get(string.Format(contentkey, curTutorialID, noticeID));
            if (textDefaultWidth != 0) {
                tf.GetComponent<LayoutElement>().preferredWidth = textDefaultWidth;
            }

            string turName = DataAccessor.instance.tutGetData().getTurName(curTutorialID - 1 <= 0 ? 1 : curTutorialID - 1);
            bool trigger = DataAccessor.instance.tutGetData().getTur(curTutorialID - 1 <= 0 ? 1 : curTutorialID - 1).ontrigger;
        }
        else
        {
            tf.GetComponent<Text>().text = Localization.Get(string.Format(contentkey, lastTutorialID, noticeID));
            if (textDefaultWidth != 0) {
                tf.GetComponent<LayoutElement>().preferredWidth = textDefaultWidth;
            }

            string turName = DataAccessor.instance.tutGetData().getTurName(lastTutorialID - 1 <= 0 ? 1 : lastTutorialID - 1);
            bool trigger = DataAccessor.instance.tutGetData().getTur(lastTutorialID - 1 <= 0 ? 1 : lastTutorialID - 1).ontrigger;
        }
        noticeID++;
        noticeList.Add(tempObj);
        turNoticeObj = tempObj;
		return tempObj;
	}

    /// <summary>
    /// Replaces the oldest hand, then offsets the hand's animated child with anipos.
    /// </summary>
    public GameObject CreateTurNoticeHand(Transform targetObj, Vector3 vc, Callback cb = null)
    {
        DestoryNoticeHand();
        GameObject tempObj = GameObject.Instantiate(turNoticeHand);
        tempObj.transform.SetParent(targetObj);
        tempObj.GetComponent<RectTransform>().localScale = Vector3.one;
        tempObj.transform.localPosition = vc;
        anipos(tempObj);
        handList.Add(tempObj);        
        if (cb != null) cb();
        return tempObj;
    }

    /// <summary>
    /// Uses a caller-supplied prefab and applies no anipos offset; isdeletelast controls whether
    /// the oldest hand is removed.
    /// </summary>
    public GameObject CreateTurNoticeHandEx(GameObject handprefab, Transform targetObj, Vector3 vc, bool isdeletelast = true, Callback cb = null)
    {
        if (isdeletelast)
        {
            DestoryNoticeHand();
        }

        GameObject tempObj = GameObject.Instantiate(handprefab);
        tempObj.transform.SetParent(targetObj);
        tempObj.GetComponent<RectTransform>().localScale = Vector3.one;
        tempObj.transform.localPosition = vc;
        handList.Add(tempObj);
        if (cb != null) cb();
        return tempObj;
    }

    public GameObject CreateTurNoticeHand(Transform targetObj, Vector3 vc,Vector3 rc, float x=0, float y=0,Callback cb = null)
    {
        DestoryNoticeHand();
        GameObject tempObj = GameObject.Instantiate(turNoticeHand);
		tempObj.transform.SetParent(targetObj);
		tempObj.GetComponent<RectTransform>().localScale = Vector3.one;
		tempObj.transform.localPosition = vc;
        tempObj.transform.localRotation = Quaternion.Euler(rc);
        anipos(tempObj);

		// A nonzero x or y replaces the offset anipos just set on the animated child.
		if (x!=0 || y !=0) {
			GameObject aniOb = tempObj.transform.GetChild (1).gameObject;
			aniOb.transform.localPosition = new Vector3(x,y,0);

		}

		handList.Add(tempObj);
		if (cb != null) cb();
		return tempObj;
	}
    /// <summary>
    /// Uses the turNoticeHand2 prefab with rotation rc and no animated-child offset.
    /// </summary>
    public GameObject CreateTurNoticeHand3(Transform targetObj, Vector3 vc, Vector3 rc,Callback cb = null)
    {
        DestoryNoticeHand();
        GameObject tempObj = GameObject.Instantiate(turNoticeHand2);
        tempObj.transform.SetParent(targetObj);
        tempObj.GetComponent<RectTransform>().localScale = Vector3.one;
        tempObj.transform.localPosition = vc;
        tempObj.transform.localRotation = Quaternion.Euler(rc);
        handList.Add(tempObj);
        if (cb != null) cb();
        return tempObj;
    }

    /// <summary>
    /// Moves the hand's second child (index 1) to the negated anchored position, with x and y
    /// swapped or sign-flipped for z rotations of 90, 180 and 270 so that the offset holds in
    /// unrotated axes. Example: anchored (30, 10) gives (-30, -10) unrotated, (-10, 30) at 90 and
    /// (30, 10) at 180. Any other angle is treated as unrotated.
    /// </summary>
    public void anipos(GameObject gobj)
    {
        GameObject aniOb = gobj.transform.GetChild(1).gameObject;
        float x = -((RectTransform)gobj.transform).anchoredPosition.x;
        float y = -((RectTransform)gobj.transform).anchoredPosition.y;

        if (Mathf.Approximately(gobj.transform.localEulerAngles.z, 90))
        {
            y = ((RectTransform)gobj.transform).anchoredPosition.x;
            x = -((RectTransform)gobj.transform).anchoredPosition.y;
        }
        if (Mathf.Approximately(gobj.transform.localEulerAngles.z, 180))
        {
            x = ((RectTransform)gobj.transform).anchoredPosition.x;
            y = ((RectTransform)gobj.transform).anchoredPosition.y;
        }
        if (Mathf.Approximately(gobj.transform.localEulerAngles.z, 270))
        {
            y = -((RectTransform)gobj.transform).anchoredPosition.x;
            x = ((RectTransform)gobj.transform).anchoredPosition.y;
        }
        aniOb.transform.localPosition = new Vector3(x, y, 0);

    }
    
	/// <summary>
	/// The turImage parameter hides the field of the same name.
	/// </summary>
	public GameObject CreateImageNotice(GameObject turImage, Transform targetObj, Vector3 vc, string imageName, Callback cb = null)
	{
        DestoryImageNotice();
        GameObject itn = GameObject.Instantiate(turImage);
		itn.transform.SetParent(targetObj);
		itn.GetComponent<RectTransform>().localScale = Vector3.one;
		itn.transform.localPosition = vc;
        // The sprite arrives through a callback; the null check covers a notice destroyed before
        // then, which compares equal to null in Unity.
        TankUtils.tkuGetObjectHolderRes<Sprite>("tutorial",imageName, (sprite) =>
        {
            if (itn != null)
            {
                itn.GetComponent<Image>().sprite = sprite;
                itn.GetComponent<Image>().enabled = true;

            }
       });      
       itn.GetComponentInChildren<Animator>().Play("continue");    
        
        // The mask is set up with tap-anywhere handling, so with a callback a tap on the mask runs
        // cb as well.
        MaskBackground(itn, true, false, true, true, cb);
        turImageNoticeObj = itn;

        if (cb != null)
        {
            EventTrigger trigger = itn.GetComponent<EventTrigger>();
            if (trigger == null)
                trigger = itn.AddComponent<EventTrigger>();

            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerDown;
            entry.callback.AddListener(delegate { cb(); });

            // Any existing trigger entries are replaced, so a pointer-down on the image runs only
            // cb.
            trigger.triggers = new List<EventTrigger.Entry>();
            trigger.triggers.Add(entry);
        }

        return itn;
	}
        
	/// <summary>
	/// The mask canvas is switched on, and gets its tap handler, only when it is inactive, so a
	/// mask that is already showing keeps its earlier handler. isMask false hides it. isAlpha makes
	/// the first Image found on the mask fully transparent. setFalse reverts earlier lifted objects
	/// before targetObj is lifted.
	/// </summary>
	public void MaskBackground(GameObject targetObj, bool setFalse = true, bool isAlpha = false, bool isMask = true, bool isAnyWhere = false, Callback cb = null)
	{
        if (isMask)
        {
            if (!maskCanvas.activeSelf)
            {
                maskCanvas.SetActive(true);

                if (isAnyWhere)
                {
                    GameObject msk = maskCanvas.GetComponentInChildren<Image>().gameObject;
                    EventTrigger trigger = msk.GetComponent<EventTrigger>();
                    if (trigger == null)
                        trigger = msk.AddComponent<EventTrigger>();

                    EventTrigger.Entry entry = new EventTrigger.Entry();
                    entry.eventID = EventTriggerType.PointerDown;
                    entry.callback.AddListener(delegate { if (cb != null) cb(); });

                    trigger.triggers = new List<EventTrigger.Entry>();
                    trigger.triggers.Add(entry);
                }

            }
        }
        else
        {
            maskCanvas.SetActive(false);
        }

        if (isAlpha)
        {
            maskCanvas.GetComponentInChildren<Image>().color = new Color(0,0,0,0);
        }

        if (setFalse) DestoryLastCanvas();

        createCanvas(targetObj);

    }

    public void DestoryMask()
    {
        if (tmpMaskObj != null)
        {
            GameObject.Destroy(tmpMaskObj);
        }
    }

    public void DestoryMask2()
    {
        if (tmpMask2Obj != null)
        {
            GameObject.Destroy(tmpMask2Obj);
        }   
    }

	/// <summary>
	/// Removes only the newest notice from CreateTurNotice or CreateTurNotice2.
	/// </summary>
	public void DestoryNotice()
	{
		if(turNoticeObj != null)
		{
			GameObject.Destroy(turNoticeObj);
		}		
	}

    /// <summary>
    /// Destroys every notice in noticeList; entries already destroyed compare equal to null and are
    /// skipped.
    /// </summary>
    public void DestoryALLNotice()
    {
        if (noticeList.Count > 0)
        {
            for (int i = 0; i < noticeList.Count; i++)
            {
                if (noticeList[i] != null)
                {
                    GameObject.Destroy(noticeList[i]);
                }
            }
        }
    }
	public void DestoryALLHand()
	{        
        // Empties handList completely, removing entries whether or not the object still exists.
        while (handList.Count > 0)
        {
            GameObject gameObjItem = handList[0];
            if (gameObjItem != null)
            {
                GameObject.Destroy(gameObjItem);
            }
            handList.RemoveAt(0);
        }
	}

    public void DestoryImageNotice()
    {
        if (turImageNoticeObj != null)
        {
            GameObject.Destroy(turImageNoticeObj);
        }
    }

    /// <summary>
    /// Removes only the oldest hand, at index 0.
    /// </summary>
    public void DestoryNoticeHand()
    {
        if (handList.Count> 0)
        {
            GameObject gameObjItem = handList[0];
            if (gameObjItem != null)
            {
                GameObject.Destroy(gameObjItem);
                handList.RemoveAt(0);
            }          
        }
    }

    public void disEnableMask()
    {
        if (maskCanvas == null)
        {
            return;
        }
        maskCanvas.SetActive(false);
        // Forgets lastObj together with hiding the mask.
        lastObj = null;
    }

    /// <summary>
    /// Removes the newest notice and the oldest hand and reverts lifted objects; the flags decide
    /// whether the mask is hidden and whether isTuring is reset.
    /// </summary>
    public void cleanAll(bool disMask = true, bool focusStopTur = true)
    {
        instance.DestoryNotice();
        instance.DestoryNoticeHand();
        instance.DestoryLastCanvas();
        if (disMask)
        {
            instance.disEnableMask();
        }
        if (focusStopTur)
        {
            instance.isTuring = false;
        }
    }

    public void createCanvas(GameObject targetObj)
    {
        tmpTargetObj = targetObj;
        createCanvas2();
    }

    /// <summary>
    /// Lifts the target by giving it an overriding Canvas at initOrder on the "UI" sorting layer
    /// plus a GraphicRaycaster so it can receive input, activating it first if needed.
    /// </summary>
    public void createCanvas2()
    {
        GameObject go = tmpTargetObj;

        if (!go.activeSelf)
        {
            go.SetActive(true);
        }

        Canvas ca = go.GetComponent<Canvas>();
        if (ca == null)
        {
            ca = go.AddComponent<Canvas>();
        }
        ca.overrideSorting = true;
        ca.sortingOrder = initOrder;
        ca.sortingLayerName = "UI";

        GraphicRaycaster gr = go.GetComponent<GraphicRaycaster>();
        if (gr == null)
        {
            gr = go.AddComponent<GraphicRaycaster>();
        }
        gr.ignoreReversedGraphics = false;

        // Graphics underneath that are not yet bound to the new canvas are registered with it so
        // they are drawn and hit-tested through it.
        var cgs1 = go.GetComponentsInChildren<Graphic>();
        for (int i = 0; i < cgs1.Length; i++)
        {
            if (cgs1[i] != null)
            {
                if (cgs1[i].canvas != ca)
                    GraphicRegistry.RegisterGraphicForCanvas(ca, cgs1[i]);
            }
        }

        lastObjList.Add(go);
    }
    
    /// <summary>
    /// Reverts each lifted object: override sorting is switched off so it sorts with its parent
    /// canvas again, and a raycaster is added or re-enabled. Inactive objects are switched on for
    /// the change and off again, so their active state is unchanged. The list is then cleared.
    /// </summary>
    public void DestoryLastCanvas(bool isRegister = false)
    {
        if (lastObjList.Count != 0)
        {
            for (int i = 0; i < lastObjList.Count; i++)
            {
                GameObject targetObj = lastObjList[i];
                if (targetObj != null)
                {
                    bool isHide = targetObj.activeSelf;
                    if (!isHide)
                    {
                        targetObj.SetActive(true);
                    }
                    Canvas tempCanvas = lastObjList[i].GetComponent<Canvas>();
                    GraphicRaycaster tempGR = lastObjList[i].GetComponent<GraphicRaycaster>();
                    if (tempCanvas != null)
                    {
                        tempCanvas.overrideSorting = false;
                        if (tempGR == null)
                        {
                            tempGR = lastObjList[i].AddComponent<GraphicRaycaster>();
                            tempGR.ignoreReversedGraphics = false;
                        }
                        else
                        {
                            tempGR.enabled = true;
                        }


                    }
                    if (!isHide)
                    {
                        targetObj.SetActive(false);
                    }
                }
            }
            lastObjList.Clear();
        }

    }

    public void AddTurWindow(TutorialWindow tw)
    {
        turwinList.Add(tw.gameObject);
    }

    /// <summary>
    /// Destroys every window registered through AddTurWindow; entries already destroyed are
    /// skipped.
    /// </summary>
    public void DestoryTurWindow()
    {
        for (int i = 0; i < turwinList.Count; i++)
        {
            if (turwinList[i] != null)
            {
                GameObject.Destroy(turwinList[i]);
            }
        }
    }

 }
