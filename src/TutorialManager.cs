/*
 * Shows pooled tutorial notices: each one comes from ObjectCachePool, gets localised text, may
 * report progress through TurManger, and is kept in tutorialObjs.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour
{
    public const string TUT_NOTICE = "TUT_NOTICE";

    public GameObject noticePrefab;
    public GameObject op1Prefab;
    public GameObject op2Prefab;

    List<ObjectCache> tutorialObjs = new List<ObjectCache>();

    public void ShowNotice(string msgKey, Transform targetObj,
        Vector3 localposition, int tutorialIdx, int step)
    {

        TutorialNotice tutorialitem = ObjectCachePool.instance.ocpNew<TutorialNotice>(TUT_NOTICE,
            noticePrefab, targetObj, Vector3.one);

        tutorialitem.textObj.text = Localization.Get(msgKey);
        // A step of -1 shows the text without reporting progress.
        if (step != -1)
        {
            TurManger.instance.SmallStep(tutorialIdx, step);
        }
        tutorialObjs.Add(tutorialitem);

    }
}
