/*
 * Packs sprites and textures into one runtime atlas texture and hands out new sprites cut from it.
 * Sprites queued by atlPushImage are copied pixel by pixel into their own textures at rebuild
 * time, while atlPushTexture2D records a texture directly; atlRebuild then packs every recorded
 * texture with Texture2D.PackTextures and stores each one's rectangle in spriteInfos_. A rebuild
 * can come from a push, from a miss in atlGetSprite or atlGetSprites, or from the rebuild flag,
 * which Update consumes once. A finished rebuild is announced with the EVT_UI_ATLAS_REBUILD
 * broadcast, after which callers ask for their sprites again.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace GameAtlas
{
    [System.Serializable]
    public class SpriteInfo
    {
        public string name;
        public int widht;
        public int height;
        /// <summary>
        /// Normalized 0..1 atlas coordinates from PackTextures; stays zero until the entry has been
        /// packed.
        /// </summary>
        public Rect rect;
        public Texture2D texture2d;
    }

    public class AtlasManager : MonoBehaviour
    {
        public static AtlasManager instance;
        public List<Sprite> sourceSprites = new List<Sprite>();         // 待打包精灵
        public List<SpriteInfo> spriteInfos_ = new List<SpriteInfo>();  // 资源信息表
        /// <summary>
        /// Names pushed since the last rebuild, used to reject duplicate pushes; atlRebuild clears
        /// it.
        /// </summary>
        private List<string> spriteNames_ = new List<string>();         // 图集内文件索引表

        private List<ImageDynamic> imageDynamics_ = new List<ImageDynamic>();   // 所有动态显示的 ImageDynamic 过程，构建图集时进行Sprite引用切换
        /// <summary>
        /// Pixel size the atlas texture is reset to before each pack, and the size limit passed to
        /// PackTextures.
        /// </summary>
        public int atlasMaxSize = 512;                                          // 图集大小
        public Texture2D spriteTexture;                                         // 图集
        public int width;
        public int height;

        private bool isBuilding_;
        public bool rebuild;

        void Awake()
        {
            instance = this;
        }

        void Update()
        {
            // Setting rebuild, for example from the inspector, triggers exactly one rebuild on the
            // next frame.
            if (rebuild)
            {
                rebuild = false;
                atlRebuild();
            }
        }

        //把UI界面中Sprite暴露出的像素点读取出来
        private void getSpriteColors(Sprite sprite, out Color[] colours, out int width, out int height)
        {
            // Packed sprites sit at an offset inside their source texture; unpacked ones start at
            // their own rect. The source texture must be readable or GetPixels fails.
            int x = sprite.packed ? (int)sprite.textureRect.x : (int)sprite.rect.x;
            int y = sprite.packed ? (int)sprite.textureRect.y : (int)sprite.rect.y;

            width = (int)sprite.rect.width;
            height = (int)sprite.rect.height;
            Logger.Log(string.Format("getSpriteColors sprite name = {0}, x = {1}, y = {2}, width = {3}, height = {4}", sprite.name, x, y, width, height), "white");
            colours = sprite.texture.GetPixels(x, y, width, height);
        }

        private SpriteInfo atlGetSpriteInfo(string spName)
        {
            for (int i = 0; i < spriteInfos_.Count; ++i)
            {
                if (spriteInfos_[i].name == spName)
                {
                    return spriteInfos_[i];
                }
            }
            return null;
        }

        public void atlPushImage(Sprite sprite, bool isRebuild = false)
        {
            // Null, unnamed or already queued sprites are ignored; the sprite's pixels are not
            // read until the next rebuild.
            if (sprite == null || string.IsNullOrEmpty(sprite.name) || spriteNames_.Contains(sprite.name))
            {
                return;
            }
            spriteNames_.Add(sprite.name);
            sourceSprites.Add(sprite);
            Logger.Log(string.Format("==========> push image {0}, isRebuild = {1}", sprite.name, isRebuild), "white");

            if (isRebuild) atlRebuild();
        }

        public void atlPushTexture2D(Texture2D texture, string spriteName, bool isRebuild = false)
        {
            if (texture == null || string.IsNullOrEmpty(spriteName) || spriteNames_.Contains(spriteName))
            {
                return;
            }
            spriteNames_.Add(spriteName);
            SpriteInfo info = new SpriteInfo();
            // The texture is packed as is; its rect stays zero until then, which is how atlRebuild
            // sees it as pending.
            info.texture2d = texture;
            info.name = spriteName;
            spriteInfos_.Add(info);
            Logger.Log(string.Format("==========> push image {0}, isRebuild = {1}", spriteName, isRebuild), "white");
            if (isRebuild) atlRebuild();
        }

        /// <summary>
        /// 重建图集
        /// </summary>
        public void atlRebuild()
        {
            // A build needs at least one pending sprite or one pushed texture not yet packed.
            if (sourceSprites.Count == 0 && spriteInfos_.All(s => s.rect.width > 0))
            {
                return;
            }

            isBuilding_ = true;
            width = 0;
            height = 0;
            spriteNames_.Clear();

            // <--- 开始统一处理

            List<Texture2D> texture2Ds = new List<Texture2D>();

            // Existing entries come first and new sprite entries are appended in the same order as
            // their textures, so rects[i] from PackTextures belongs to spriteInfos_[i]; earlier
            // entries are packed again on each rebuild.
            for (int i = 0; i < spriteInfos_.Count; ++i)
            {
                texture2Ds.Add(spriteInfos_[i].texture2d);
            }

            // 所有Sprite转换为Texture2d
            for (int i = 0; i < sourceSprites.Count; ++i)
            {
                Sprite itemSprite = sourceSprites[i];
                SpriteInfo info = new SpriteInfo();
                spriteInfos_.Add(info);
                info.name = itemSprite.name;

                Color[] spColors;
                int itemWidth, itemHeight;
                getSpriteColors(itemSprite, out spColors, out itemWidth, out itemHeight);
                info.widht = itemWidth;
                info.height = itemHeight;
                // Each sprite's pixels go into a new RGBA32 texture without mipmaps, sized to the
                // sprite rect.
                info.texture2d = new Texture2D(itemWidth, itemHeight, TextureFormat.RGBA32, false);
                info.texture2d.SetPixels(spColors);
                info.texture2d.Apply(false);

                texture2Ds.Add(info.texture2d);
            }
            // 清理掉，下次构建准备重新读取Sprite
            sourceSprites.Clear();

            // 生成图集
            if (spriteTexture == null)
            {
                spriteTexture = new Texture2D(atlasMaxSize, atlasMaxSize);
            }
            else
            {
                spriteTexture.Resize(atlasMaxSize, atlasMaxSize);
            }
            // Padding is 1 pixel and the atlas is held to atlasMaxSize; the returned rects are
            // normalized to the atlas size.
            Rect[] rects = spriteTexture.PackTextures(texture2Ds.ToArray(), 1, atlasMaxSize);
            for (int i = 0; i < spriteInfos_.Count; ++i)
            {
                spriteInfos_[i].rect = rects[i];
            }

            // 图集重构完毕，激活静态图片 & 改变动态图集引用

            Messenger.Broadcast(GameEvents.EVT_UI_ATLAS_REBUILD.ToString(), false);
            isBuilding_ = false;
        }

        public void atlRelease()
        {
            // Drops the atlas and every entry texture and empties all three lists, so the next
            // rebuild creates a fresh atlas texture.
            spriteTexture = null;
            for (int i = 0; i < spriteInfos_.Count; ++i)
            {
                spriteInfos_[i].texture2d = null;
            }
            spriteNames_.Clear();
            spriteInfos_.Clear();
            sourceSprites.Clear();
        }

        public void atlGetSprite(Sprite sprite, Callback<Sprite> cb, bool pushIfUnExist = true, bool isRebuild = true)
        {
            if (sprite != null)
            {
                SpriteInfo spInfo = atlGetSpriteInfo(sprite.name);
                if (spInfo != null)
                {
                    Rect spRect = spInfo.rect;
                    // Normalized rects are scaled back to pixels, e.g. x 0.25 in a 512-wide atlas
                    // gives 128; the new sprite has a bottom-left pivot and keeps the source's
                    // pixels per unit and border.
                    Rect itemRect = new Rect(spRect.x * spriteTexture.width, spRect.y * spriteTexture.height, spRect.width * spriteTexture.width, spRect.height * spriteTexture.height);
                    string _nameKeepFromRelease = sprite.name;
                    Sprite newSprite = Sprite.Create(spriteTexture, itemRect, Vector2.zero, sprite.pixelsPerUnit, 0, SpriteMeshType.Tight, sprite.border);
                    newSprite.name = _nameKeepFromRelease;
                    cb(newSprite);
                }
                else
                {
                    // On a miss cb is not called; the sprite is queued and, with isRebuild, packed
                    // right away, so the caller asks again after the rebuild broadcast.
                    atlPushImage(sprite, isRebuild);

                }
            }
            else
            {
                Logger.Log(string.Format("Atlas meet a empty sprite"), "white");
            }
        }

        public void atlGetSprites(Sprite[] sprites, Callback<Sprite[]> cb, bool isRebuild = true)
        {
            // An empty array returns without calling cb.
            if (sprites.Length > 0)
            {
                bool hasImageUnExist = false;
                List<Sprite> rcSprites = new List<Sprite>();
                for (int i = 0; i < sprites.Length; ++i)
                {
                    SpriteInfo spInfo = atlGetSpriteInfo(sprites[i].name);
                    if (spInfo != null)
                    {
                        Rect spRect = spInfo.rect;
                        Rect itemRect = new Rect(spRect.x * spriteTexture.width, spRect.y * spriteTexture.height, spRect.width * spriteTexture.width, spRect.height * spriteTexture.height);
                        string _nameKeepFromRelease = sprites[i].name;
                        Sprite newSprite = Sprite.Create(spriteTexture, itemRect, Vector2.zero, sprites[i].pixelsPerUnit, 0, SpriteMeshType.Tight, sprites[i].border);
                        newSprite.name = _nameKeepFromRelease;
                        rcSprites.Add(newSprite);
                    }
                    else
                    {
                        hasImageUnExist = true;
                        atlPushImage(sprites[i]);
                    }
                }
                
                // After any miss, every missing sprite is queued and one rebuild covers them all,
                // with no callback; with isRebuild false, cb gets only the sprites found, so the
                // array can be shorter than the input.
                if (hasImageUnExist && isRebuild)
                {
                    atlRebuild();
                }
                else
                {
                    cb(rcSprites.ToArray());
                }
            }
        }
    }
}
