/*
 * Drives a garage camera from its current pose to this part's viewpoint when a focus event names
 * this part. It first turns the tank model back to zero yaw, then orbits the camera around
 * midthing, moves it straight in, and meanwhile blends the aim toward newlookatthing and steps the
 * field of view. Every instance hears every event, and only the matching one animates. The shared
 * LookAtThing.move flag marks a move in progress. A finish event is broadcast once per move,
 * sometimes slightly before the end.
 */
using UnityEngine;

public class LookAtPart : MonoBehaviour
{

    private Camera curCamera;
    private LookAtThing lookatthing;
    private DragDamp curdragdamp;
    private Transform TankrotationTrans;
    public GameObject newlookatthing;
    public Transform midthing;
    public float curfiledview = 21f;
    public float movetime = 0.5f;
    public float FrontTimeMessage = 0.2f;
    public float moverotationspeed = 15f;
    public float missfoucerotation = 15f;
    public float missmove = 10f;
    public float misslookatthingdestance = 0.01f;
    public float tankrotationspeed = 5f;
    /// <summary>
    /// Destination: this object's position, recorded once the tank has been turned to zero yaw.
    /// </summary>
    private Vector3 CameraPosition = Vector3.zero;
    private Vector3 midv = Vector3.zero;
    private float curfiledviewLast;
    private bool canfrontsend = true;
    private Vector3 lastlookatposition = Vector3.zero;
    private bool isfirstReduceDestance = true;
    private bool canfoucerotation = true;
    /// <summary>
    /// This field hides the inherited object name. It is matched against the event's part name, and
    /// an empty value marks the part used when the event carries no name.
    /// </summary>
    public string name;
    private bool isDofouce;
    private bool isneedadversemove;
    private bool domovedistance;
    private bool domoverotation;
    private bool dosetfieldview;
    private bool dolookat;
    private Vector3 reducedestanceV3 = Vector3.zero;
    private bool frontdistance;
    private bool frontfieldview;
    private bool isfinish;
    private Vector3 outdir = Vector3.zero;
    private bool isBroadcast;

    private float movestep;
    private float fieldviewstep;
    private float lookatslider;
    // Use this for initialization
    void Awake()
    {
        curfiledviewLast = curfiledview;
        curCamera = Camera.main;
        lookatthing = curCamera.GetComponent<LookAtThing>();
        // Without the garage model this part returns before subscribing, so it never reacts to
        // focus events.
        if (GameObject.Find("garage_base_02_model")==null)
        {
            return;
        }
        TankrotationTrans = GameObject.Find("garage_base_02_model").transform;
        curdragdamp = TankrotationTrans.GetComponentInParent<DragDamp>();
        Messenger.AddListener<string, float>(GameEvents.EVT_FOUCE_TANK_PART_CHANGE.ToString(), fouce);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<string, float>(GameEvents.EVT_FOUCE_TANK_PART_CHANGE.ToString(), fouce);
    }

    /// <summary>
    /// Each broadcast resets the field of view to its base value. A non-matching part drops its
    /// focus, and the matching part adds the extra field of view. Clearing lookatthing.move first
    /// lets a new focus start even while another part's move is running.
    /// </summary>
    void fouce(string dolookatname, float Addcurfiledview)
    {
        if (!string.IsNullOrEmpty(dolookatname))
        {
            curfiledview = curfiledviewLast;
            if (dolookatname != name)
            {
                if (isDofouce)
                {
                    isDofouce = false;
                }
                return;
            }
            else
            {
                curfiledview += Addcurfiledview;
                if (!isDofouce)
                {
                    isDofouce = true;
                }
                lookatthing.move = false;
                DoLookAt();
            }
        }
        else
        {
            curfiledview = curfiledviewLast;
            if (isDofouce)
            {
                isDofouce = false;
            }
            if (string.IsNullOrEmpty(name))
            {
                lookatthing.move = false;
                isDofouce = true;
                DoLookAt();
            }
        }
    }

    public void DoLookAt()
    {
        // CameraPosition is only set once a move starts turning, so it is zero before the first
        // focus.
        if (CameraPosition == curCamera.transform.position || lookatthing.move)
        {
            return;
        }
        isfirstReduceDestance = true;
        isneedadversemove = false;                              
        domoverotation = true;
        domovedistance = false;
        dosetfieldview = true;
        dolookat = true;
        isDofouce = true;
        canfoucerotation = true;
        lookatthing.move = true;
        frontfieldview = false;
        frontdistance = false;
        canfrontsend = true;
        isfinish = false;
        isBroadcast = false;
    }

    void initmoverotation()
    {
        midv = midthing.transform.position;
    }

    void initmovedesance()
    {
        // Splits the gap into one step per physics tick over movetime. For example, 3 units over
        // 0.5 s at 0.02 s gives 25 steps of 0.12. The gap is measured before the orbit moves the
        // camera.
        movestep = Vector3.Distance(CameraPosition, curCamera.transform.position) / (movetime / Time.fixedDeltaTime);
    }

    void initfieldview()
    {
        // For example, a target of 21 from 60 over 25 steps gives -1.56 per step.
        fieldviewstep = (curfiledview - curCamera.fieldOfView) / (movetime / Time.fixedDeltaTime);
    }

    void initlookatpoint()
    {
    	lastlookatposition = lookatthing.lookAtThing;
    	lookatslider = 0f;
    }
	
    void FixedUpdate()
    {
        if (isDofouce)
        {
            if (canfoucerotation)
            {
                curdragdamp.enabled = false;
                // Turns the model 15 degrees per physics step until its yaw falls within 15
                // degrees of zero, then snaps it to zero. The camera Animator is disabled so it
                // cannot fight the scripted moves.
                if (TankrotationTrans.localRotation.eulerAngles.y >= 0 && TankrotationTrans.localRotation.eulerAngles.y <= 15f)
                {
                    TankrotationTrans.localRotation = Quaternion.Euler(Vector3.zero);
                    CameraPosition = transform.position;
                    curCamera.GetComponent<Animator>().enabled = false;
                    initmoverotation();
                    initmovedesance();
                    initfieldview();
                    initlookatpoint();
                    // Normal of the plane through the camera, the destination and midthing. The
                    // orbit step moves within that plane.
                    outdir = Vector3.Cross((CameraPosition - curCamera.transform.position).normalized, (midv - curCamera.transform.position).normalized).normalized;
                    canfoucerotation = false;

                }
                else
                {
                    curdragdamp.targetObj.Rotate(new Vector3(0, 15f, 0));
                }
            }
            else
            {
                if (domoverotation)
                {
                    float get = Mathf.Acos(Vector3.Dot((CameraPosition - midv).normalized,
                                                        (curCamera.transform.position - midv).normalized)) * 57.29578f;

                    // Orbit ends once the angle at midthing between the camera and the destination
                    // is within missmove.
                    if (get <= missmove && get >= 0)
                    {
                        domoverotation = false;
                        domovedistance = true;
                    }
                    else
                    {
                        Vector3 dis = midv - curCamera.transform.position;
                        // Cross(dis - outdir, dis + outdir) equals twice Cross(dis, outdir), a
                        // tangent to the circle around midthing. If the points are collinear,
                        // outdir is zero and world left is used instead.
                        Vector3 dir = Vector3.Cross(dis - outdir, dis + outdir).normalized;
                        if (outdir == Vector3.zero)
                        {
                            dir = Vector3.left;
                        }
                        // When the camera is farther from midthing than the destination, the
                        // tangent is blended with the inward direction so the path spirals in.
                        if (Vector3.Distance(curCamera.transform.position, midv) > Vector3.Distance(CameraPosition, midv))
                        {
                            dir = (dir + (midv - curCamera.transform.position).normalized).normalized;
                        }

                        curCamera.transform.Translate(dir * Time.fixedDeltaTime * moverotationspeed, Space.World);

                    }
                }

                if (domovedistance)
                {
                    if (Vector3.Distance(CameraPosition, curCamera.transform.position) > Mathf.Abs(movestep))
                    {
                        if (isfirstReduceDestance)
                        {
                            // Direction is fixed on the first straight step, so every later step
                            // moves along the same line.
                            reducedestanceV3 = (CameraPosition - curCamera.transform.position).normalized;
                            isfirstReduceDestance = false;
                        }
                        curCamera.transform.Translate(reducedestanceV3 * movestep, Space.World);

                        // Approximates the remaining time. For example, 0.5 left with step 0.12
                        // gives 0.38 × 0.02 / 0.12 ≈ 0.063, which is within FrontTimeMessage 0.2,
                        // so the distance is flagged as nearly done.
                        if ((Vector3.Distance(CameraPosition, curCamera.transform.position) - Mathf.Abs(movestep)) * Time.fixedDeltaTime / movestep <= FrontTimeMessage)
                        {
                            frontdistance = true;
                        }
                    }
                    else
                    {
                        curCamera.transform.position = CameraPosition;
                        domovedistance = false;
                        frontdistance = true;
                    }
                }

                if (dolookat)
                {
    	            // lookatslider advances by the physics step, so the aim reaches newlookatthing
    	            // after movetime seconds, about 25 steps for 0.5 s.
    	            if (lookatslider >= movetime)
    	            {
    	            	lookatslider = movetime;
    	            	lookatthing.lookAtThing = newlookatthing.transform.position;
    	                curCamera.transform.LookAt(newlookatthing.transform.position);
    	                dolookat = false;
    	            }
    	            else
    	            {
    	                lookatthing.lookAtThing = Vector3.Lerp(lastlookatposition, newlookatthing.transform.position, lookatslider / movetime);
    	                curCamera.transform.LookAt(lookatthing.lookAtThing);
    	                lookatslider += Time.deltaTime;
    	            }
    	        }
    	        else
    	        {
                    curCamera.transform.LookAt(newlookatthing.transform.position);
    	        }

                if (dosetfieldview)
                {
                    if (Mathf.Abs(curCamera.fieldOfView - curfiledview) > Mathf.Abs(fieldviewstep))
                    {
                        curCamera.fieldOfView += fieldviewstep;
                        if ((Mathf.Abs(curCamera.fieldOfView - curfiledview) - Mathf.Abs(fieldviewstep)) * Time.fixedDeltaTime / fieldviewstep <= FrontTimeMessage)
                        {
                            frontfieldview = true;
                        }
                    }
                    else
                    {
                        curCamera.fieldOfView = curfiledview;
                        dosetfieldview = false;
                        frontfieldview = true;
                    }
                }
                bool sendmessage = false;
                // The early finish message needs both distance and field of view to be near their
                // end. It fires at most once per move.
                if (!isfinish && frontfieldview && frontdistance && canfrontsend)
                {
                    sendmessage = true;
                    canfrontsend = false;
                    isfinish = true;
                }
                // All four phases are done.
                if ((!domovedistance && !domoverotation && !dolookat && !dosetfieldview))
                {

                    isDofouce = false;

                    lookatthing.move = false;
                    // The unnamed default view hands control back to dragging and the camera
                    // Animator. A named part instead broadcasts the finish message if it has not
                    // been sent yet.
                    if (string.IsNullOrEmpty(name))
                    {
                        curdragdamp.ResetSpeed();
                        curdragdamp.enabled = true;

                        curCamera.GetComponent<Animator>().enabled = true;
                    }
                    else
                    {
                        if (!isfinish)
                        {
                            isfinish = true;
                            sendmessage = true;
                        }
                    }
                }

                if (sendmessage)
                {
                    Messenger.Broadcast(GameEvents.EVT_FOUCE_TANK_PART_CHANGE_FINISH.ToString(), false);
                }
            }
        }
    }
}
