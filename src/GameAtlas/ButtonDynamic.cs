/*
 * Button that keeps its highlighted, pressed and disabled sprites in step with AtlasManager. On
 * Awake it pushes each non-null state sprite to the manager and subscribes to the atlas-rebuild
 * message. On that message it gathers the non-null sprites in a fixed order and asks AtlasManager
 * for replacements. msgLoadSpFinished then rebuilds the SpriteState from the returned array in the
 * same order. The button's main target graphic is not handled here.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace GameAtlas
{
    public class ButtonDynamic : Button, IAtlas
    {
        private List<Sprite> waitSprites_ = new List<Sprite>();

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
            // Without an AtlasManager instance, nothing is registered.
            if (AtlasManager.instance != null)
            {
                if (this.spriteState.highlightedSprite != null)
                {
                    AtlasManager.instance.atlPushImage(this.spriteState.highlightedSprite, false);
                }

                if (this.spriteState.pressedSprite != null)
                {
                    AtlasManager.instance.atlPushImage(this.spriteState.pressedSprite, false);
                }

                if (this.spriteState.disabledSprite != null)
                {
                    AtlasManager.instance.atlPushImage(this.spriteState.disabledSprite, false);
                }
            }
        }

        private void msgAtlasRebuild()
        {
            waitSprites_.Clear();

            if (this.spriteState.highlightedSprite != null)
            {
                waitSprites_.Add(this.spriteState.highlightedSprite);
            }

            if (this.spriteState.pressedSprite != null)
            {
                waitSprites_.Add(this.spriteState.pressedSprite);
            }

            if (this.spriteState.disabledSprite != null)
            {
                waitSprites_.Add(this.spriteState.disabledSprite);
            }

            // The order here (highlighted, pressed, disabled) must match the order
            // msgLoadSpFinished reads in.
            AtlasManager.instance.atlGetSprites(waitSprites_.ToArray(), msgLoadSpFinished, true);
        }

        private void msgLoadSpFinished(Sprite[] sprites)
        {
            SpriteState newSpState = new SpriteState();
            int i = 0;

            // The index advances only for states that are set. If highlighted is null, pressed
            // takes sprites[0] and disabled takes sprites[1]. This relies on spriteState not
            // changing between the request and the callback.
            if (this.spriteState.highlightedSprite != null)
            {
                newSpState.highlightedSprite = sprites[i++];
            }

            if (this.spriteState.pressedSprite != null)
            {
                newSpState.pressedSprite = sprites[i++];
            }

            if (this.spriteState.disabledSprite != null)
            {
                newSpState.disabledSprite = sprites[i];
            }

            // Any state that was null stays null, because it is never filled in on the fresh
            // struct.
            this.spriteState = newSpState;
        }

    }
}
