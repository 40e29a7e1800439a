/*
 * Shows progress toward the victory-chest quest as a slider and a current/target label, and pulses
 * a highlight once the quest is complete. Start builds a 1-to-1.3 scale tween and does the first
 * refresh. While the component is enabled, each quest update event re-reads the progress. Clicking
 * claims the reward when the quest can be finished, and otherwise broadcasts the quest description
 * as a pop message.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class VictoryChest : MonoBehaviour
{
	public Text victoryChestProcessObj;
	public Transform victoryChestHightLightImg;
	public Slider victoryChestProcessSlider;
	public GameObject victoryChestProcessPart;
	public GameObject victoryChestFinishedPart;
	private TweenVector3 scaleTw;
	private MTweenRunner<TweenVector3> chestBoxAnimation = new MTweenRunner<TweenVector3>();
	private void Start()
	{
		this.VictoryInit();
	}

	private void OnEnable()
	{
		Messenger.AddListener(GameEvents.EVT_QUEST_UPDATE.ToString(), new Callback(this.initVictoryChest));
	}

	private void OnDisable()
	{
		Messenger.RemoveListener(GameEvents.EVT_QUEST_UPDATE.ToString(), new Callback(this.initVictoryChest));
	}

	public void VictoryInit()
	{
		// The runner is initialised and the tween configured before initVictoryChest, so a
		// completed quest can start the tween right away.
		this.chestBoxAnimation.Init(this);
		this.scaleTw.startVector3 = Vector3.one;
		this.scaleTw.targetVector3 = new Vector3(1.3f, 1.3f, 1.3f);
		this.scaleTw.duration = 1f;
		this.scaleTw.AddOnChangedCallback(new UnityAction<Vector3, float>(this.onScaleChanged));
		this.initVictoryChest();
	}

	private void initVictoryChest()
	{
		string text = DataAccessor.instance.configGetData().dtcGetVictoryChestQuestno();
		QuestInfo questInfo = DataAccessor.instance.questGetData().datGetQuest(text);
		// Without a quest entry, the UI is left as it is. Without a questHandle, progress counts
		// as 0.
		if (questInfo == null)
		{
			return;
		}
		int curValue = 0;
		if (Player.instance.questHandle != null)
		{
			curValue = Player.instance.questHandle.GetQuestTarget(text);
		}
		int target = questInfo.target;
		this.msgRefreshVictoryChest(curValue, target);
	}

	private void msgRefreshVictoryChest(int curValue, int maxValue)
	{
		this.victoryChestProcessSlider.maxValue = (float)maxValue;
		this.victoryChestProcessSlider.value = (float)curValue;
		this.victoryChestProcessObj.text = string.Format("{0}/{1}", curValue, maxValue);
		// Completion is tested by equality. For example, 5/5 starts the pulse, while 6/5 shows the
		// progress part.
		bool flag = curValue == maxValue;
		if (flag)
		{
			this.chestBoxAnimation.StartTween(this.scaleTw);
		}
		else
		{
			this.chestBoxAnimation.StopTween();
			this.victoryChestHightLightImg.localScale = Vector3.one;
		}
		bool flag2 = !flag;
		// SetActive is called only when the wanted state differs from the current one.
		if (flag2 != this.victoryChestProcessPart.activeInHierarchy)
		{
			this.victoryChestProcessPart.SetActive(flag2);
		}
		if (flag != this.victoryChestFinishedPart.activeInHierarchy)
		{
			this.victoryChestFinishedPart.SetActive(flag);
		}
	}

	public void onScaleChanged(Vector3 scale, float percent)
	{
		this.victoryChestHightLightImg.localScale = scale;
		// Restarting the tween at percent 1 loops the one-second grow from 1 to 1.3. Only
		// StopTween and the scale reset end the loop.
		if (percent == 1f)
		{
			this.chestBoxAnimation.StartTween(this.scaleTw);
		}
	}

	public void onClickVictoryChest()
	{
		string text = DataAccessor.instance.configGetData().dtcGetVictoryChestQuestno();
		// The claim request is sent only when the quest handle says it can finish. Otherwise only
		// the pop message appears.
		if (Player.instance.questHandle.canFinishQuest(text))
		{
			Player.instance.questHandle.qstGetQuestRewardRequest(text);
		}
		else
		{
			string key = DataAccessor.instance.questGetData().getDescribeKey(text);
			// The description takes the quest's target, as the quest window's does.
			Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get(key, false), DataAccessor.instance.questGetData().datGetQuest(text).target), false);
		}
	}
}
