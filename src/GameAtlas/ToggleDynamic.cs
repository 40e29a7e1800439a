/*
 * Keeps a toggle's highlighted, pressed and disabled sprites tied to the shared atlas. On Awake it
 * subscribes to the atlas-rebuild message and pushes each assigned sprite to AtlasManager. On each
 * rebuild it requests fresh sprites for the assigned slots and, in the callback, writes them back
 * in the same slot order. The listener is removed in OnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace GameAtlas
{
    public class ToggleDynamic : Toggle, IAtlas
    {
        /// <summary>
        /// Scratch list reused by every rebuild; it is cleared first so sprites from an earlier
        /// rebuild are not requested again.
        /// </summary>
        List<Sprite> waitSprites_ = new List<Sprite>();

        void Awake()
        {
            Messenger.AddListener(GameEvents.EVT_UI_ATLAS_REBUILD.ToString(), msgAtlasRebuild);
            resetSprite();
        }

        void OnDestroy()
        {
            Messenger.RemoveListener(GameEvents.EVT_UI_ATLAS_REBUILD.ToString(), msgAtlasRebuild);
        }
        void Start()
        {
        }
        public void resetSprite()
        {
            // Registration is skipped when no AtlasManager exists yet, and null slots are never
            // pushed.
            if (null != AtlasManager.instance)
            {
                if (null != this.spriteState.highlightedSprite)
                {
                    AtlasManager.instance.atlPushImage(this.spriteState.highlightedSprite);
                }
                if (null != this.spriteState.pressedSprite)
                {
                    AtlasManager.instance.atlPushImage(this.spriteState.pressedSprite);
                }
                if (null != this.spriteState.disabledSprite)
                {
                    AtlasManager.instance.atlPushImage(this.spriteState.disabledSprite);
                }
            }
        }

        private void msgAtlasRebuild()
        {
            waitSprites_.Clear();
            if (null != this.spriteState.highlightedSprite)
            {
                waitSprites_.Add(this.spriteState.highlightedSprite);
            }
            if (null != this.spriteState.pressedSprite)
            {
                waitSprites_.Add(this.spriteState.pressedSprite);
            }
            if (null != this.spriteState.disabledSprite)
            {
                waitSprites_.Add(this.spriteState.disabledSprite);
            }
            // Request order is highlighted, pressed, disabled, skipping null slots;
            // msgLoadSpFinished relies on the results coming back in this same order.
            AtlasManager.instance.atlGetSprites(waitSprites_.ToArray(), msgLoadSpFinished);
        }

        /// <summary>
        /// Maps results back by position using the same null checks as the request. Example: with
        /// only pressed and disabled set, sprites[0] becomes pressed and sprites[1] disabled, and
        /// the unset highlighted slot stays null in the new state.
        /// </summary>
        private void msgLoadSpFinished(Sprite[] sprites)
        {
            SpriteState spriteState;
            spriteState = new SpriteState();
            int index = 0;
            if (null != this.spriteState.highlightedSprite)
            {
                spriteState.highlightedSprite = sprites[index++];
            }
            if (null != this.spriteState.pressedSprite)
            {
                spriteState.pressedSprite = sprites[index++];
            }
            if (null != this.spriteState.disabledSprite)
            {
                spriteState.disabledSprite = sprites[index];
            }
            this.spriteState = spriteState;
        }
    }
}
