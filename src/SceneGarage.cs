/*
 * Plays the garage wall and camera animations. EVT_SCENE_ANIMATION plays a named clip on either
 * animator, and EVT_PLAYER_ENTER_SCENE opens the garage. curState starts at CLOSE, so the open
 * clips run only from the closed state.
 */
using UnityEngine;

public class SceneGarage : MonoBehaviour {
    public const float animationTime = 1.3333f;
	// Animation Handles
	public Animator	wallAnimator;	//	墙体动画状态
	public Animator	cameraAnimator;	//	相机动画状态
	
	private float			startTime_;		//	动画开启时间
	private uint			openTimerId_;	//	计时器ID

    private enum AnimationState
    {
		IDLE,
        OPEN,
        CLOSE,
    }
	
	private AnimationState curState = AnimationState.CLOSE;

    private bool isInit_ = false;
    // Use this for initialization
    void Start ()
	{
		Messenger.AddListener<string,string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), msgSceneAnimation);
		
		Messenger.AddListener(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), tmrWaitOpen);
	}
	
	void OnDestroy() {
		Messenger.RemoveListener<string,string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), msgSceneAnimation);
		
		Messenger.RemoveListener(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), tmrWaitOpen);
    }
	
	// Update is called once per frame
	void Update () {
    }
	
	void msgPlayerPDUpdateStart() {
		// Does nothing if the garage is already closed; otherwise it records the close start in
		// startTime_.
		if(curState != AnimationState.CLOSE) {
			wallAnimator.Play("GarageWall_Close");
			cameraAnimator.Play("GarageCamera_Close");
			curState = AnimationState.CLOSE;
			startTime_ = Time.time;
		}
	}
	
	void msgPlayerPDUpdateFinish() {
		tmrWaitOpen();

        // The enter-scene broadcast goes out only on the first finished update.
        if (!isInit_)
        {
            isInit_ = true;
            Messenger.Broadcast(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), false);
        }
	}
	
	void msgSceneAnimation(string animationKey, string animatype) {
		switch (animatype) {
			case "Camera": {
				cameraAnimator.Play(animationKey);
			}
			break;
			
			case "Wall": {
				wallAnimator.Play(animationKey);
			}
			break;
			
			default: {
			
			}
			break;
		}
	}
	
	void tmrWaitOpen() {
		if(curState == AnimationState.CLOSE) {
			wallAnimator.Play("GarageWall_Open");
            // The camera open clip plays only when IsGoGar is 0; otherwise only the wall opens.
            if (Player.instance.teamHandle.IsGoGar == 0)
			    cameraAnimator.Play("GarageCamera_Open");
            else
                Player.instance.teamHandle.IsGoGar = 1;
				
			curState = AnimationState.OPEN;
		}
	}
}
