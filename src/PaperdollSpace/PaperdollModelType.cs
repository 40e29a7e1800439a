/*
 * Holds the spawned GameObjects of a paperdoll model, keyed by string, and lets callers merge in
 * parts, switch their renderers on or off, or destroy them all; a null dictionary stands for a
 * model with no parts.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;

namespace PaperdollSpace
{
    /// <summary>
    /// 模型架构类型
    /// paper doll
    /// </summary>
    public class PaperdollModelType
    {
        public Dictionary<string, GameObject> modelParts;

        public PaperdollModelType()
        {
            modelParts = null;
        }

        public PaperdollModelType(Dictionary<string, GameObject> iModelParts)
        {
            // An empty dictionary is turned into null, so later code needs only a null check to
            // spot a model without parts.
            if (iModelParts == null || iModelParts.Count <= 0)
            {
                modelParts = null;
            }
            else
            {
                modelParts = iModelParts;
            }
        }

        ~PaperdollModelType()
        {
        }

        /// <summary>
        /// Adds or replaces entries by key; both this instance and modelType must hold a non-null
        /// dictionary for the loop to run.
        /// </summary>
        public void pmdUpdate(PaperdollModelType modelType)
        {
            foreach (KeyValuePair<string, GameObject> modelPair in modelType.modelParts)
            {
                modelParts[modelPair.Key] = modelPair.Value;
            }
        }

        public void pmdManualDestruct()
        {
            if (modelParts != null)
            {
                foreach (KeyValuePair<string, GameObject> modelPair in modelParts)
                {
                    // The part is detached first so it leaves the hierarchy at once, because
                    // Object.Destroy only takes effect later in the frame.
                    modelPair.Value.transform.parent = null;
                    Object.Destroy(modelPair.Value);
                }
                // Clearing the reference makes a second call do nothing.
                modelParts = null;
            }
        }

        public void pmdEnable(bool enable)
        {
            // Each part is expected to carry a Renderer component.
            foreach (KeyValuePair<string, GameObject> modelPair in modelParts)
            {
                modelPair.Value.GetComponent<Renderer>().enabled = enable;
            }
        }
    }
}
