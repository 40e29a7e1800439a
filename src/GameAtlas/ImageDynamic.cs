/*
 * Image whose sprite is registered with AtlasManager on Awake and fetched again whenever the
 * atlas-rebuild message arrives, unless setRecevieRebuild(false) has turned that off. setSprite
 * shows a sprite at once, then asks AtlasManager for its atlas copy, which replaces it when
 * msgLoadImgFinished runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameAtlas
{
    public class ImageDynamic : Image, IAtlas
    {
        private bool isRecevieRebuild_ = true;

        private void Awake()
        {
            Messenger.AddListener(GameEvents.EVT_UI_ATLAS_REBUILD.ToString(), msgAtlasRebuild);
            resetSprite();
        }

        private void OnDestroy()
        {
            Messenger.RemoveListener(GameEvents.EVT_UI_ATLAS_REBUILD.ToString(), msgAtlasRebuild);
        }

    	private void Start()
    	{
      
    	}
  
        public void resetSprite()
        {
            if (AtlasManager.instance != null && this.sprite != null)
            {
                AtlasManager.instance.atlPushImage(this.sprite, false);
            }
        }

        private void msgAtlasRebuild()
        {
            // With no sprite, or with rebuilds turned off, the rebuild message is ignored.
            if (this.sprite != null && isRecevieRebuild_)
            {
                AtlasManager.instance.atlGetSprite(this.sprite, msgLoadImgFinished, true, true);
            }
        }

        private void msgLoadImgFinished(Sprite sp)
        {
            this.sprite = sp;
        }

        public void setRecevieRebuild(bool isRecevie)
        {
            isRecevieRebuild_ = isRecevie;
        }

        public void setSprite(Sprite sp, bool pushIfUnExist = true, bool isRebuild = true)
        {
            // Shown at once; the callback may swap in the atlas version later.
            this.sprite = sp;
            if (this.sprite != null)
            {
                AtlasManager.instance.atlGetSprite(this.sprite, msgLoadImgFinished, pushIfUnExist, isRebuild);
            }
        }
    }
}
