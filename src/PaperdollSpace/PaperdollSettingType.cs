/*
 * Describes a paperdoll as an array of ModelInfo entries and builds it under a parent GameObject.
 * Each constructor turns missing or empty input into a null array, and the create methods then
 * return without doing anything. Creation collects the non-empty paths, asks TankLoader for all of
 * them in one batch, and in the completion delegate instantiates each loaded model and parents it
 * to the master. The built parts reach the caller only through the callback, wrapped in a
 * PaperdollModelType.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;

namespace PaperdollSpace
{
    /// <summary>
    /// 模型信息类型
    /// paperdoll
    /// </summary>
    public class PaperdollSettingType
    {
        /// <summary>
        /// Null means no parts; otherwise it holds at least one entry, which each constructor
        /// ensures.
        /// </summary>
        private ModelInfo[] modelInfos_;

        public PaperdollSettingType()
        {
            modelInfos_  = null;
        }

        public PaperdollSettingType(string iModelPath, string iTexturePath)
        {
            if (string.IsNullOrEmpty(iModelPath))
            {
                modelInfos_  = null;
            }
            else
            {
                // Only the model path is kept: the entry gets an empty texture path and part id 0,
                // and iTexturePath is not stored.
                modelInfos_ = new ModelInfo[] { new ModelInfo(iModelPath, string.Empty, 0)};
            }
        }

        public PaperdollSettingType(ModelInfo[] iModelInfos)
        {
            if (iModelInfos == null || iModelInfos.Length <= 0)
            {
                modelInfos_ = null;
            }
            else
            {
                // The array is copied, so later changes to the caller's array do not alter this
                // setting, though the ModelInfo objects themselves are shared.
                modelInfos_ = new ModelInfo[iModelInfos.Length];
                iModelInfos.CopyTo(modelInfos_, 0);
            }
        }

        public PaperdollSettingType(List<ModelInfo> iModelInfos)
        {
            if (iModelInfos == null || iModelInfos.Count <= 0)
            {
                modelInfos_ = null;
            }
            else
            {
                // The list contents go into a fresh array; as with the array constructor, the
                // ModelInfo references are shared.
                modelInfos_ = new ModelInfo[iModelInfos.Count];
                iModelInfos.CopyTo(modelInfos_);
            }
        }

        /// <summary>
        /// 序列化
        /// pocketsv
        /// </summary>
        /// <returns></returns>
        public ModelInfo[] getSerialize()
        {
            // Returns the internal array itself, not a copy, so a caller that changes its elements
            // changes this setting; it is null when there are no parts.
            return modelInfos_;
        }

        /// <summary>
        /// 创建Paperdoll模型
        /// (非常规生成, 更通用, 主要用于非Tank类)
        /// </summary>
        /// <param name="modelMaster">父节点</param>
        /// <param name="callback">生成后回调</param>
        public void pstCreateCommonModel(GameObject modelMaster, Callback<PaperdollModelType> callback)
        {
            // Without a parent or without any parts nothing is loaded and the callback is never
            // invoked.
            if (modelMaster == null || modelInfos_ == null)
            {
                return;
            }

            Transform masterTransfrom = modelMaster.transform;

            Vector3 masterPos = masterTransfrom.position;
            // Euler(0, 0, 0) is the identity rotation, so each instance starts unrotated at the
            // master's world position.
            Quaternion masterRotate = Quaternion.Euler(0f, 0f, 0f);

            // Each path serves as both key and value of the load request; entries with an empty
            // model path are skipped here and again in the delegate.
            List<KeyValuePair<string, string>> modelParams = new List<KeyValuePair<string, string>>();
            foreach (ModelInfo modelInfo in modelInfos_)
            {
                if (!string.IsNullOrEmpty(modelInfo.modelPath))
                {
                    modelParams.Add(new KeyValuePair<string, string>(modelInfo.modelPath, modelInfo.modelPath));
                }
            }

            // Results arrive in this delegate, so models may not exist yet when this method
            // returns; on a failed load it returns early and the callback is never called.
            TankLoader.instance.Loads<GameObject>(modelParams.ToArray(), delegate(bool success, Dictionary<string, GameObject> objs) {
                if (!success)
                {
                    return;
                }

                Dictionary<string, GameObject> modelParts = new Dictionary<string, GameObject>();
                foreach (ModelInfo modelInfo in modelInfos_)
                {
                    if (string.IsNullOrEmpty(modelInfo.modelPath))
                    {
                        continue;
                    }
                    // The dictionary indexer throws if a requested path is missing, so objs is
                    // expected to contain every non-empty model path.
                    Object asset = objs[modelInfo.modelPath];
                    if (asset == null)
                    {
                        continue;
                    }

                    GameObject model = GameObject.Instantiate(asset, masterPos, masterRotate) as GameObject;

                    if (model == null)
                    {
                        continue;
                    }

                    Transform modelTransform = model.transform;
                    // With worldPositionStays false the former world position becomes a local
                    // offset equal to masterPos, so localPosition is reset to zero to put the part
                    // on the master's origin.
                    modelTransform.SetParent(masterTransfrom, false);
                    modelTransform.localPosition = Vector3.zero;

                    // Keyed by model path: if two entries share a path, both instances stay under
                    // the master but only the later one is kept in the dictionary.
                    modelParts[modelInfo.modelPath] = model;
                }


                // If no part was instantiated, the callback is skipped entirely instead of
                // receiving an empty model.
                if (modelParts.Count <= 0)
                {
                    return;
                }

                if (callback != null)
                {
                    callback(new PaperdollModelType(modelParts));
                }
            }, false, false);
        }

        /// <summary>
        /// 创建Paperdoll模型
        /// (特别针对人物. 进一步优化内存, 暂时未用到, 保留)
        /// </summary>
        /// <param name="modelMaster">父节点</param>
        /// <param name="callback">生成后回调</param>
        public void pstCreateHumanModel(GameObject modelMaster, Callback<PaperdollModelType> callback)
        {
            if (modelMaster == null || modelInfos_ == null)
            {
                return;
            }

            Transform masterTransfrom = modelMaster.transform;

            Vector3 masterPos = masterTransfrom.position;
            Quaternion masterRotate = Quaternion.Euler(0f, 0f, 0f);

            List<KeyValuePair<string, string>> modelParams = new List<KeyValuePair<string, string>>();
            // Unlike the common variant, texture paths are requested in the same batch, typed as
            // GameObject like the models.
            foreach (ModelInfo modelInfo in modelInfos_)
            {                
                if (!string.IsNullOrEmpty(modelInfo.modelPath))
                {
                    modelParams.Add(new KeyValuePair<string, string>(modelInfo.modelPath, modelInfo.modelPath));
                }
                if (!string.IsNullOrEmpty(modelInfo.texturePath))
                {
                    modelParams.Add(new KeyValuePair<string, string>(modelInfo.texturePath, modelInfo.texturePath));
                }
            }

            TankLoader.instance.Loads<GameObject>(modelParams.ToArray(), delegate (bool success, Dictionary<string, GameObject> objs) {
                if (!success)
                {
                    return;
                }

                Dictionary<string, GameObject> modelParts = new Dictionary<string, GameObject>();
                foreach (ModelInfo modelInfo in modelInfos_)
                {
                    if (string.IsNullOrEmpty(modelInfo.modelPath))
                    {
                        continue;
                    }
                    Object asset = objs[modelInfo.modelPath];
                    if (asset == null)
                    {
                        continue;
                    }

                    GameObject model = GameObject.Instantiate(asset, masterPos, masterRotate) as GameObject;
                    if (model == null)
                    {
                        continue;
                    }

                    Object.Destroy(model);                  
                }


                if (modelParts.Count <= 0)
                {
                    return;
                }

                if (callback != null)
                {
                    callback(new PaperdollModelType(modelParts));
                }
            }, false, false);
        }
    }
}
