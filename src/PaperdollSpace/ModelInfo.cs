/*
 * Holds the asset paths for one paperdoll part; the model path and part id are fixed at
 * construction, while the texture path stays writable.
 */
using LuaFramework;

namespace PaperdollSpace
{
    public class ModelInfo
    {
        public readonly string modelPath;
        public string texturePath;
        public readonly int partId;

        public ModelInfo(string modelPath, string texturePath="", int partId = 0)
        {
            this.modelPath = modelPath;
            this.texturePath = texturePath;
            this.partId = partId;
        }

        public ModelInfo Clone()
        {
            return new ModelInfo(modelPath, texturePath, partId);
        }

        /// <summary>
        /// Only modelPath and texturePath are compared, so two infos with different partId count as
        /// equal; a null argument gives false.
        /// </summary>
        public bool Equals(ModelInfo mInfo)
        {
            bool flag = true;
            if (mInfo != null)
            {
                flag &= (modelPath == mInfo.modelPath);
                flag &= (texturePath == mInfo.texturePath);
            }
            else
            {
                flag = false;
            }

            return flag;
        }
    }
}
