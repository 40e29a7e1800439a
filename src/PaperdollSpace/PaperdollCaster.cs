/*
 * Loads and swaps the model pieces of an Entity by numeric part id. padSetModel records the wanted
 * path for a part in modelPathToPartId_ and marks the state dirty. padRefresh starts _padRefresh
 * as a coroutine on the Entity; it loads only parts whose loaded path in partIdToModelPart_
 * differs from the wanted one, instantiates them and destroys the models they replace.
 * loadingPart_ holds part ids whose load is in flight, and parts still left in it when loading
 * ends are dropped from the wanted paths. The spd getters read only the loaded results.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace PaperdollSpace
{
    /// <summary>
    /// Pairs an instantiated model with the path it came from; _padRefresh compares that path with
    /// the wanted one to decide whether a part must reload.
    /// </summary>
    public class ModelPartData
    {
        public GameObject model;
        public string modelPath;
        public ModelPartData(string path, GameObject model)
        {
            modelPath = path;
            this.model = model;
        }
    }

    public class PaperdollCaster
    {
        // - modelpath changed to partId, to avoid modelpath is not unique.
        private Dictionary<string, int> modelPathToPartId_ = new Dictionary<string, int>(); // setting data
        private Dictionary<int, ModelPartData> partIdToModelPart_ = new Dictionary<int, ModelPartData>();  // result data
        /// <summary>
        /// Part ids queued by the current refresh that are not finished yet; each is removed once
        /// its model is placed, and the list is cleared on cleanup or abort.
        /// </summary>
        private List<int> loadingPart_ = new List<int>();  // loading data

        public Texture paintTex = null;

        private bool isDirty_ = false;
        private Entity master_ = null;
        private Coroutine refreshHandle = null;

        public PaperdollCaster(Entity master) { master_ = master; }

        public void padOnStart()
        {
        }

        /// <summary>
        /// Only forgets pending part ids; a running coroutine is not stopped here.
        /// </summary>
        public void padOnFini()
        {
            loadingPart_.Clear();
        }

        public bool padSetModel(int partId, string modelPath, bool isRefresh = false,
                              Callback finishedCB = null, bool focus = false)
        {
            // remove old path record
            foreach (var it in modelPathToPartId_)
            {
                // Only the first entry mapped to partId is removed. The break also ends the
                // foreach right after Remove, which would otherwise throw on the changed
                // dictionary.
                if (it.Value == partId)
                {
                    Logger.Log(string.Format("<<<<< remove part id = {0}, new path = {1}, modelPathToPartId_ count = {2}", partId, it.Key, modelPathToPartId_.Count - 1), "white");
                    modelPathToPartId_.Remove(it.Key);
                    break;
                }
            }

            // set new path record
            modelPathToPartId_[modelPath] = partId;

            // The indexed write above moves a path that is already mapped to another part over to
            // this one. Example: with {"a":1}, padSetModel(2, "a") leaves {"a":2}, and part 1 no
            // longer has a wanted path.
            Logger.Log(string.Format(">>>>>> set part id = {0}, new path = {1}, modelPathToPartId_ count = {2}", partId, modelPath, modelPathToPartId_.Count), "white");

            // Nothing loads until padRefresh runs, so with isRefresh false the caller has to start
            // it later.
            isDirty_ = true;
            if (isRefresh)
            {
                padRefresh(finishedCB);
            }

            // Always reports success; finishedCB is used only when isRefresh is true.
            return true;
        }

        public void padUnloadAllModels(Callback callback = null, bool isFocus = false, bool onlyUnloadModel = false)
        {
            // While any part is loading, the call only logs and returns without invoking callback,
            // unless isFocus is true.
            if (loadingPart_.Count > 0 && !isFocus) // isFocus means forced load
            {
                Logger.LogWarning("paperdoll is busy. Attempt unload all of models failure.", "yellow");
                return;
            }

            // With onlyUnloadModel the wanted paths survive. The next refresh then loads every
            // part again, because none of them has a loaded entry.
            if (!onlyUnloadModel)
                modelPathToPartId_.Clear();

            int unloadCount = 0;
            foreach (var it in partIdToModelPart_)
            {
                if (it.Value.model != null)
                {
                    UnityEngine.Object.Destroy(it.Value.model);
                    unloadCount++;
                }
            }

            partIdToModelPart_.Clear();

            // Runs synchronously, after all models are destroyed and the result map is empty.
            if (callback != null)
                callback();
        }

        public void padRefresh(Callback finishedCB, bool _isFocusHD = false)
        {
            // Without a master Entity there is nothing to run the coroutine on, so the call does
            // nothing and finishedCB never runs.
            if (master_ != null)
            {
                // A refresh that is still loading is stopped. loadingPart_ is cleared before
                // padUnloadAllModels so that call is not refused as busy. Loaded models are
                // dropped but wanted paths are kept, so the new run reloads every part.
                if (loadingPart_.Count > 0 && refreshHandle != null)
                {
                    master_.StopCoroutine(refreshHandle);
                    loadingPart_.Clear();
                    padUnloadAllModels(null, false, true);
                    refreshHandle = null;
                }

                refreshHandle = master_.StartCoroutine(_padRefresh(finishedCB, _isFocusHD));
            }
        }

        public IEnumerator _padRefresh(Callback finishedCB, bool _isFocusHD = false)
        {
            // Returns without calling finishedCB unless padSetModel has run at least once.
            if (isDirty_ == false)
            {
                Logger.LogWarning(string.Format("paperdoll isDirty_ " + isDirty_), "yellow");
                yield break;
            }

            // unload the same path, and push different path.
            ModelPartData partData = null;
            bool isNeedLoad = true;
            List<string> waitLoadPaths = new List<string>();
            List<int> waitLoadPartIds = new List<int>();
            string[] modelPathKeys = new string[modelPathToPartId_.Count];
            // Works from a copy of the keys. A part is queued when it has no loaded model or its
            // loaded model came from another path. Example: with wanted {"x":1,"y":2} and loaded
            // {1:"x"}, only "y" for part 2 is loaded.
            modelPathToPartId_.Keys.CopyTo(modelPathKeys, 0);
            for (int i = 0; i < modelPathKeys.Length; ++i)
            {
                partData = null;
                isNeedLoad = true;

                string modelPath = modelPathKeys[i];
                int partId = modelPathToPartId_[modelPath];
                if (partIdToModelPart_.TryGetValue(partId, out partData))
                {
                    isNeedLoad = !(partData.modelPath == modelPath);
                }

                if (isNeedLoad)
                {
                    waitLoadPaths.Add(modelPath);
                    waitLoadPartIds.Add(partId);
                    loadingPart_.Add(partId);
                }
            }

            GameObject activePPdObj = master_.chmGetPaperdollActiveObj();
            // This abort clears pending ids but leaves the wanted paths intact and skips
            // finishedCB.
            if (activePPdObj == null)
            {
                Logger.Log(string.Format("chmGetPaperdollActiveObj is null"), "red");
                loadingPart_.Clear();
                yield break;
            }

            float loadTime = 0;
			GameObject tmpModel = null;
            for (int i = 0; i < waitLoadPaths.Count; ++i)
            {
                tmpModel = null;
				loadTime = Time.time;

                string err = null; bool isLoaded = false;
                // A bundle that is already loaded is used directly; otherwise TankLoader starts
                // the load, and its callback may fill tmpModel.
                LoadedAssetBundle assetBundle = AssetBundleManager.GetLoadedAssetBundle(waitLoadPaths[i], out err, out isLoaded);
                bool isLoadTimeout = false;
                if (!isLoaded)
                {
                    TankLoader.instance.Load<GameObject>(waitLoadPaths[i], waitLoadPaths[i], (success, key, obj) => {
                        if (!success) {
                            return;
                        }
                        tmpModel = obj;
                    }, needCache: false);
                }

                while (assetBundle == null)
                {
                    // Gives up after 20 seconds of game time; a model missing after that is
                    // skipped below.
                    isLoadTimeout = Time.time - loadTime > 20;
                    if (isLoadTimeout) break;
                    yield return null;
                    assetBundle = AssetBundleManager.GetLoadedAssetBundle(waitLoadPaths[i], out err, out isLoaded);
                }

                // A found bundle takes precedence over whatever the TankLoader callback set. If no
                // bundle appeared, tmpModel keeps the callback's object, if there is one.
                if (assetBundle != null)
                {
                    tmpModel = assetBundle.getAsset<GameObject>(waitLoadPaths[i]);
                }
                
                // A missed part stays in loadingPart_, so the cleanup below removes its wanted
                // path.
                if (tmpModel == null)
                {
                    Logger.Log(string.Format("Miss Load Model: {0}, isLoadTimeout = {1}", waitLoadPaths[i], isLoadTimeout), "red");
                    continue;
                }

                // The path may have been replaced by padSetModel while waiting; that part is then
                // skipped and its new path is left for a later refresh.
                if (!modelPathToPartId_.ContainsKey(waitLoadPaths[i]))
                {
                    loadingPart_.Remove(waitLoadPartIds[i]);
                    continue;
                }

                // Instantiate
                GameObject modelObject = UnityEngine.Object.Instantiate(tmpModel) as GameObject;
                if (modelObject == null)
                {
                    Logger.Log(string.Format("Miss modelObject: {0}", waitLoadPaths[i]), "red");
                }
                else
                {
                    // The part id is read again from the current map, since padSetModel may have
                    // moved this path to another part during the wait.
                    int partId = modelPathToPartId_[waitLoadPaths[i]];
                    {
                        ModelPartData oldPartData = null;
                        if (partIdToModelPart_.TryGetValue(partId, out oldPartData))
                        {
                            if (oldPartData.model != null)
                            {
                                // Deactivating hides the old model at once, while Destroy only
                                // takes effect at the end of the frame.
                                oldPartData.model.SetActive(false);
                                UnityEngine.Object.Destroy(oldPartData.model);
                            }
                        }

                        ModelPartData newPartData = new ModelPartData(waitLoadPaths[i], modelObject);
                        partIdToModelPart_[partId] = newPartData;
                    }

                    loadingPart_.Remove(partId);
                }
            }

            // clean state
            if (loadingPart_.Count > 0)
            {
                // Each id still pending here failed or timed out. Its paths are collected first
                // and removed after the foreach, because removing inside it would throw. Those
                // parts then have no wanted path, so a later refresh skips them until padSetModel
                // sets one.
                List<string> removeKey = new List<string>();
                for (int i = 0; i < loadingPart_.Count; ++i)
                {
                    removeKey.Clear();
                    foreach (var it in modelPathToPartId_)
                    {
                        if (it.Value == loadingPart_[i])
                        {
                            string warningMsg = string.Format("Load Pd ignore: partId = {0}, path = {1}", it.Value, it.Key);
                            Debug.LogWarning(warningMsg);
                            removeKey.Add(it.Key);
                        }
                    }

                    for (int j = 0; j < removeKey.Count; ++j)
                    {
                        modelPathToPartId_.Remove(removeKey[j]);
                    }
                }

                loadingPart_.Clear();
            }

            // Runs only when the coroutine reaches the end, including when some parts failed.
            if (finishedCB != null)
                finishedCB();
        }

        public void spdEnable(bool enable) { }

        /// <summary>
        /// Returns null when the part has no loaded model; spdGetModelPath does the same for the
        /// path.
        /// </summary>
        public GameObject spdGetModel(int partId)
        {
            ModelPartData mpd = null;
            if (partIdToModelPart_.TryGetValue(partId, out mpd))
            {
                return mpd.model;
            }

            return null;
        }

        /// <summary>
        /// Counts loaded parts only, not wanted paths.
        /// </summary>
        public int spdGetPartCount()
        {
            return partIdToModelPart_.Count;
        }

        public string spdGetModelPath(int partId)
        {
            ModelPartData mpd = null;
            if (partIdToModelPart_.TryGetValue(partId, out mpd))
            {
                return mpd.modelPath;
            }

            return null;
        }
    }
}
