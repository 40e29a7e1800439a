using UnityEngine;

/// <summary>
/// A level loading out of an asset bundle (BaseLoader.LoadLevel), over the engine's level load.
/// </summary>
public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
{
    private AsyncOperation request_;

    public AssetBundleLoadLevelOperation(AsyncOperation request)
    {
        request_ = request;
    }

    public override ABLO_UPDATE_RESULT Update()
    {
        updateResult = request_.isDone ? ABLO_UPDATE_RESULT.AUR_DONE : ABLO_UPDATE_RESULT.AUR_WAIT;
        return updateResult;
    }

    public override bool IsDone()
    {
        return request_.isDone;
    }

    public float getProgress()
    {
        return request_.progress;
    }

    public void SetSceneActiveation(bool allowSceneActivation)
    {
        request_.allowSceneActivation = allowSceneActivation;
    }
}
