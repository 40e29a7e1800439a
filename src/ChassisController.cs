/*
 * Drives the visuals of a tracked chassis. TankRender keeps per-renderer material instances keyed
 * by material name and lets callers repaint, tint, sticker, scroll or temporarily swap them.
 * ChassisController turns per-frame movement input into wheel spin, track texture scrolling,
 * Animator triggers, engine pitch and lazily loaded dust particles. The two are linked by renderer
 * instance ids: Awake records the track renderers' ids, and TrackAndWheelUpdate pushes offsets
 * through setMatOffset, which only reaches renderers that OnRenderInit has cached. Start must run
 * before any update, because it sets the wheel perimeter and chassis length used in every
 * distance-to-angle conversion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TankRender
{
    /// <summary>
    /// Material instances keyed by material name; a name met on several renderers maps to one
    /// shared entry. setPaint, setColor and setSticker index this map directly, so every name in
    /// detailKeys and stickerRenderKeys must also be present here.
    /// </summary>
    public Dictionary<string, Material> materialMap = new Dictionary<string, Material>();
    //渲染预存
    private Dictionary<int, List<string>> renderIdCache = new Dictionary<int, List<string>>();
    //渲染renders
    private List<Renderer> modelRenders = new List<Renderer>();
    /// <summary>
    /// Set by OnRenderHide and cleared by OnRenderEnable, OnRenderInit and OnFini. While it is set,
    /// a repeated hide call is ignored unless isExtAdd is passed. Alongside it, renderIdCache maps
    /// each renderer instance id to the ordered names of its material slots.
    /// </summary>
    private bool isHide = false;
    /// <summary>
    /// Names added to materialMap only during a hide, for renderers that OnRenderInit never cached;
    /// OnRenderEnable removes them again.
    /// </summary>
    private List<string> extMatKeys = new List<string>();
    /// <summary>
    /// Renderer ids registered during a hide, whose renderIdCache entries OnRenderEnable removes
    /// afterwards.
    /// </summary>
    private List<int> extRenderIds = new List<int>();

    ///// 纹理变换 /////
    private List<string> detailKeys = new List<string>();//变换纹理key
    /// <summary>
    /// A null texture is ignored and the previous one stays. Otherwise _Detail is set on every
    /// material in detailKeys, which holds the names whose shared material had a _ChannelCount
    /// other than 1.
    /// </summary>
    public void setPaint(Texture paintTexture)
    {
        if (paintTexture == null)
            return;
        for (int i = 0; i < detailKeys.Count; i++)
        {
            materialMap[detailKeys[i]].SetTexture("_Detail", paintTexture);
        }
    }

    ///// 车带 /////
    public void setMatOffset(int renderId, string propertyKey, Vector2 offset)
    {
        // Sets the offset on each material recorded for this renderer id. An unknown id, or a name
        // that is missing or null in materialMap, is skipped without error, so the call does
        // nothing until OnRenderInit has cached the renderer.
        List<string> matNames;
        if (renderIdCache != null && renderIdCache.TryGetValue(renderId, out matNames))
        {
            Material mat;
            for (int i = 0; i < matNames.Count; i++)
            {
                if (materialMap != null && materialMap.TryGetValue(matNames[i], out mat))
                {
                    if (mat != null)
                        mat.SetTextureOffset(propertyKey, offset);
                }
            }
        }
    }
    ///// 变色 /////
    public void setColor(Color _color)
    {
        // Tints the same detail materials that setPaint targets; OnRenderInit calls this with
        // white after each rebuild.
        for (int i = 0; i < detailKeys.Count; i++)
        {
            materialMap[detailKeys[i]].SetColor("_Color", _color);
        }
    }

    /// <summary>
    /// Names of materials whose shared material has a nonzero _UseSticker, filled by OnRenderInit
    /// without duplicates.
    /// </summary>
    private List<string> stickerRenderKeys = new List<string>();
    /// <summary>
    /// The texture is passed to every sticker material without a null check, unlike setPaint.
    /// </summary>
    public void setSticker(Texture stickerTexture)
    {
        for (int i = 0; i < stickerRenderKeys.Count; i++)
        {
            materialMap[stickerRenderKeys[i]].SetTexture("_Sticker", stickerTexture);
        }
    }

    /// <summary>
    /// Rebuilds the cache for the model under go in two passes. First it drops data for tracked
    /// renderers that are no longer under go, then it registers each new renderer. A renderer
    /// already in renderIdCache is left as it is, so calling this again on the same hierarchy only
    /// picks up renderers added since the last call.
    /// </summary>
    public void OnRenderInit(GameObject go, int layer)
    {
        //renders
        List<Renderer> newChassisRenders = new List<Renderer>(go.GetComponentsInChildren<Renderer>());
        int renderId = 0;
        string curChassisName = string.Empty;
        //清除切换掉的
        for (int i = 0; i < modelRenders.Count; i++)
        {
            // Every material name recorded for a departed renderer is dropped from materialMap,
            // detailKeys and stickerRenderKeys, together with its renderIdCache entry.
            if (modelRenders[i] != null && !newChassisRenders.Contains(modelRenders[i]))
            {
                renderId = modelRenders[i].GetInstanceID();
                if (!renderIdCache.ContainsKey(renderId))
                {
                    continue;
                }
                List<string> matKeys = renderIdCache[renderId];
                for(int j = 0; j< matKeys.Count; j++)
                {
                    curChassisName = matKeys[j];
                    if (materialMap.ContainsKey(curChassisName))
                    {
                        materialMap.Remove(curChassisName);
                    }
                    if (detailKeys.Contains(curChassisName))
                    {
                        detailKeys.Remove(curChassisName);
                    }
                    if (stickerRenderKeys.Contains(curChassisName))
                    {
                        stickerRenderKeys.Remove(curChassisName);
                    }
                }
                renderIdCache.Remove(renderId);
            }
        }

        //清除上一个model引用
        isHide = false;
        // Hide bookkeeping and the renderer list are reset before rebuilding, so a hidden state
        // does not carry over to the new model.
        extRenderIds.Clear();
        extMatKeys.Clear();
        modelRenders.Clear();

        //重组renders
        for (int i = 0; i < newChassisRenders.Count; i++)
        {
            // The exact type check excludes particle renderers from layer changes and material
            // sharing.
            if(newChassisRenders[i].GetType() == typeof(ParticleSystemRenderer))
            {
                continue;
            }
            renderId = newChassisRenders[i].GetInstanceID();
            // An already cached renderer keeps its layer and materials, but it still rejoins
            // modelRenders through the AddRange at the end.
            if (renderIdCache.ContainsKey(renderId))
            {
                continue;
            }

            //设置layer
            newChassisRenders[i].gameObject.layer = layer;

            //设置材质
            List<string> newChassisMatKeys = new List<string>();
            // The renderer's own material array is edited slot by slot and written back once,
            // while sharedMaterials is read in parallel only to check the shader flags.
            Material[] newMats = newChassisRenders[i].materials;
            for (int j = 0; j < newChassisRenders[i].sharedMaterials.Length; j++)
            {
                curChassisName = newChassisRenders[i].materials[j].name;
                // A _ChannelCount other than 1 marks a paintable material, and its name joins
                // detailKeys the first time it is seen. In both branches an existing entry with
                // the same name is reused, so renderers sharing a material name end up drawing one
                // material.
                if (newChassisRenders[i].sharedMaterials[j].HasProperty("_ChannelCount") && 
                    newChassisRenders[i].sharedMaterials[j].GetInt("_ChannelCount") != 1)
                {
                    Material newMat;
                    if (!materialMap.TryGetValue(curChassisName, out newMat))
                    {
                        ResHolder.getMaterial(curChassisName, out newMat, newMats[j]);
                        materialMap[curChassisName] = newMat;
                        detailKeys.Add(curChassisName);
                    }
                    newChassisMatKeys.Add(curChassisName);
                }
                else
                {
                    Material newMat;
                    if (!materialMap.TryGetValue(curChassisName, out newMat))
                    {
                        ResHolder.getMaterial(curChassisName, out newMat, newMats[j]);
                        materialMap[curChassisName] = newMat;
                    }
                    newChassisMatKeys.Add(curChassisName);
                }

                if (newChassisRenders[i].sharedMaterials[j].HasProperty("_UseSticker") && 
                    newChassisRenders[i].sharedMaterials[j].GetInt("_UseSticker") != 0 &&
                    !stickerRenderKeys.Contains(curChassisName))
                {
                    stickerRenderKeys.Add(curChassisName);
                }

                // Each slot is replaced with the cached material for its name, so later paint,
                // colour and offset calls reach what the renderer actually draws.
                newMats[j] = materialMap[curChassisName];
            }
            newChassisRenders[i].materials = newMats;
            // The ordered list lets OnRenderEnable rebuild the material array slot for slot.
            renderIdCache[renderId] = newChassisMatKeys;
        }

        //缓存
        modelRenders.AddRange(newChassisRenders);
        setColor(Color.white);
    }
    /// <summary>
    /// Clears every cache, list and flag, leaving the instance as empty as a new one;
    /// ChassisController.OnDestroy calls it.
    /// </summary>
    public void OnFini()
    {
        isHide = false;
        modelRenders.Clear();
        renderIdCache.Clear();
        detailKeys.Clear();
        extRenderIds.Clear();
        extMatKeys.Clear();
        stickerRenderKeys.Clear();

        string[] materialKeys = new string[materialMap.Count];
        materialMap.Keys.CopyTo(materialKeys, 0);
        materialMap.Clear();

        Logger.Log("><><><><><><><><><><><><> Tank Render clean.", "white");
    }
    /// <summary>
    /// Swaps the model under go to hideMat, or, when isEnemy is true, disables its renderers
    /// instead. Renderers named "Shadow" are disabled in every case. Anything touched that
    /// OnRenderInit had not cached is recorded in extRenderIds and extMatKeys, so OnRenderEnable
    /// can restore it and then forget it.
    /// </summary>
    public void OnRenderHide(GameObject go, Material hideMat, bool isExtAdd,bool isEnemy)
    {
        // With isExtAdd, parts attached while already hidden can be hidden too.
        if (isHide && !isExtAdd)
        {
            return;
        }

        isHide = true;
        Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i] == null) //ios可能会世界级部件释放
            {
                continue;
            }
            bool isParticle = renderers[i].GetType() == typeof(ParticleSystemRenderer);
            int renderId = renderers[i].GetInstanceID();

            if (isEnemy || renderers[i].name =="Shadow")
            {
                renderers[i].enabled = false;
                // Only uncached renderers are added, because cached ones are already in
                // modelRenders. Their id goes to extRenderIds with no renderIdCache entry, so the
                // later removal finds nothing there.
                if (!renderIdCache.ContainsKey(renderId))
                {
                    modelRenders.Add(renderers[i]);
                    extRenderIds.Add(renderId);
                }
            }
            else
            {
                if (!isParticle)
                {
                    List<string> cached = new List<string>();
                    // A cached renderer gets one hideMat per recorded name, so its slot count
                    // matches what OnRenderEnable restores.
                    if (renderIdCache.TryGetValue(renderId, out cached))
                    {
                        Material[] newMats1 = new Material[cached.Count];
                        for(int ci = 0; ci < newMats1.Length; ci++)
                        {
                            newMats1[ci] = hideMat;
                        }
                        renderers[i].materials = newMats1;
                    }
                    else
                    {
                        List<string> newKeys = new List<string>();

                        Material[] newMats = renderers[i].materials;
                        Material originMat;
                        for (int j = 0; j < newMats.Length; j++)
                        {
                            string key = newMats[j].name;
                            // A copy of the original material is stored under its name before the
                            // slot is overwritten. A name already in materialMap is not copied
                            // again, and only newly added names are tracked for removal.
                            if (!materialMap.TryGetValue(key, out originMat))
                            {
                                materialMap[key] = new Material(newMats[j]);
                                extMatKeys.Add(key);
                            }
                            newKeys.Add(key);

                            newMats[j] = hideMat;
                            renderers[i].materials = newMats;
                        }

                        if (!renderIdCache.ContainsKey(renderId))
                        {
                            renderIdCache[renderId] = newKeys;
                            extRenderIds.Add(renderId);
                        }

                        // Joining modelRenders makes OnRenderEnable visit this renderer. If hide
                        // runs again with isExtAdd, the renderer is found in renderIdCache and
                        // takes the cached branch instead.
                        modelRenders.Add(renderers[i]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Undoes OnRenderHide and expects the same isEnemy value. With true it only re-enables
    /// renderers; with false it rebuilds each cached renderer's materials from its recorded names.
    /// A name no longer in materialMap leaves that slot null. Afterwards the hide-only ids and
    /// names are removed, so only what OnRenderInit registered stays cached.
    /// </summary>
    public void OnRenderEnable(bool isEnemy)
    {
        if (!isHide)
            return;

        for (int i = 0; i < modelRenders.Count; i++)
        {
            if (modelRenders[i] == null)
            {
                continue;
            }
            if (isEnemy || modelRenders[i].name == "Shadow")
            {
                modelRenders[i].enabled = true;
            }
            else
            {
                List<string> matKeys = null;
                int renderId = modelRenders[i].GetInstanceID();
                if (renderIdCache.TryGetValue(renderId, out matKeys))
                {
                    Material[] newMats = new Material[matKeys.Count];
                    for(int j = 0; j < matKeys.Count; j++)
                    {
                        string key = matKeys[j];
                        if (materialMap.ContainsKey(key))
                        {
                            newMats[j] = materialMap[key];
                        }
                    }
                    modelRenders[i].materials = newMats;
                }
            }
        }

        for(int i = 0; i < extRenderIds.Count; i++)
        {
            renderIdCache.Remove(extRenderIds[i]);
        }
        extRenderIds.Clear();
        for (int i = 0; i < extMatKeys.Count; i++)
        {
            materialMap.Remove(extMatKeys[i]);
        }
        extMatKeys.Clear();
        isHide = false;
    }
}

public class ChassisController : MonoBehaviour
{
    #region Field
    /// <summary>
    /// Inspector table pairing a TankType with the scale that getTurretScale returns for it.
    /// </summary>
    [Serializable]
    public struct TurretScaleMatch
    {
        public TankType         tankType;
        public float            newScale;
    }

    public TurretScaleMatch[] turretScaleMatch;

    protected Transform     mTrans;
    public Transform        TurretBasePoint;//Transform which created the headstock
    public Animator         ChassisAnimator;
    public GameObject       ChassisModel;
    /// <summary>
    /// The z extent of ChassisModel's renderer bounds, set in Start. It serves as the turning
    /// diameter when in-place rotation is converted into track travel.
    /// </summary>
    protected float         ChassisLength;

    public GameObject[]     LeftTracks;
    public GameObject[]     RightTracks;

    /// <summary>
    /// Renderer instance ids of the track objects, taken in Awake and used as keys into
    /// TankRender's cache.
    /// </summary>
    private int[] LeftTrackRenderIds;
    private int[] RightTrackRenderIds;

    public Transform[]      LeftWheels;
    public Transform[]      RightWheels;
    /// <summary>
    /// Accumulated track texture offsets; only y changes, and it keeps growing in either direction.
    /// </summary>
    protected Vector2 LeftTrackOffset = Vector2.zero;
    protected Vector2 RightTrackOffset = Vector2.zero;

    public GameObject       TrackMarkHodler;//TrackMarkHodler
    /// <summary>
    /// 0.38 gives WheelPerimeter 2·π·0.38 ≈ 2.388.
    /// </summary>
    public  float           WheelRadius = 0.38f;
    protected float         WheelPerimeter;

    /// <summary>
    /// Stays null until PlayEngineSound finds an AudioSource, and pitch updates are skipped until
    /// then.
    /// </summary>
    protected AudioSource   EngineSound;

    //配件粒子特效
    protected GameObject ParticleFrontMove;
    protected GameObject ParticleBehindMove;
    protected GameObject ParticleLvup;
    public ParticleHolder ParticleFrontMovePoint;
    public ParticleHolder ParticleBehindMovePoint;
    public ParticleHolder ParticleLvupPoint;

    public TankRender tankRender = new TankRender();
    public Material hideMat;

    /// <summary>
    /// Reads the entry named exactly "Detail", and the dictionary indexer throws
    /// KeyNotFoundException if no cached material has that name.
    /// </summary>
    public UnityEngine.Material PaintMaterial { get { return tankRender.materialMap["Detail"]; } }

    public long ownderId;
    private float allowHitAnimationTime;
    private int FixedUpdateCounter = 0;
    //Every 6 FixedUpdate call would do a raycast check to see if we're touching the ground or not.
    protected bool isChassisStop;
    /// <summary>
    /// The v from the previous call, after a stop has zeroed it; incline triggers compare the new v
    /// against it.
    /// </summary>
    protected float lastV;

    //开启粒子
    private bool moveFontParticleShow_ = false;
    /// <summary>
    /// The show flags keep the latest requested visibility, so a load callback that finishes later
    /// applies it. The loading flags stop a second load from starting while one is in flight.
    /// </summary>
    private bool moveFontParticleLoading_ = false;
    private bool moveBehindParticleShow_ = false;
    private bool moveBehindParticleLoading = false;
    #endregion

    #region Unity kCallBack
    /// <summary>
    /// Each LeftTracks and RightTracks entry must carry a Renderer, or GetComponent returns null
    /// and the id lookup throws.
    /// </summary>
    void Awake()
    {
        mTrans = transform;
        //map left and right tracks
        LeftTrackRenderIds = new int[LeftTracks.Length];
        for (int i = 0; i < LeftTracks.Length; i++)
        {
            LeftTrackRenderIds[i] = LeftTracks[i].GetComponent<Renderer>().GetInstanceID();
        }
        RightTrackRenderIds = new int[RightTracks.Length];
        for (int i = 0; i < RightTracks.Length; i++)
        {
            RightTrackRenderIds[i] = RightTracks[i].GetComponent<Renderer>().GetInstanceID();
        }
    }

    /// <summary>
    /// WheelPerimeter and ChassisLength stay zero until this runs, and TrackAndWheelUpdate divides
    /// by WheelPerimeter, so updates must come after Start.
    /// </summary>
    void Start()
    {
        if (ChassisAnimator != null)
        {
            // With root motion off, animations move only the model and not this transform.
            ChassisAnimator.applyRootMotion = false;
        }
        ChassisLength = ChassisModel.GetComponent<Renderer>().bounds.size.z;
        WheelPerimeter = WheelRadius * Mathf.PI * 2;
    }
    void OnDestroy()
    {
        //clean shader resource
        if (tankRender != null)
        {
            // TrackAndWheelUpdate checks tankRender for null, so after this it stops pushing track
            // offsets.
            tankRender.OnFini();
        }
        tankRender = null;
    }
    #endregion

    #region Tank Ext
    /// <summary>
    /// Scans the whole table, so if a TankType appears twice the last entry wins; a type that is
    /// absent yields 1.
    /// </summary>
    public float getTurretScale(TankType tankType)
    {
        float newScale = 1.0f;
        for (int i = 0; i < turretScaleMatch.Length; i++)
        {
            if (turretScaleMatch[i].tankType == tankType)
            {
                newScale = turretScaleMatch[i].newScale;
            }
        }
        return newScale;
    }

    /// <summary>
    /// When isSelf is false, the first AudioListener in the hierarchy is disabled, so at least one
    /// must exist or the indexing throws.
    /// </summary>
    public void IsSelf (bool isSelf)
    {
        if(!isSelf)
        {
            AudioListener[] chosedAudio = GetComponentsInChildren<AudioListener> ();
            chosedAudio[0].enabled = false;
        }
    }

    /// <summary>
    /// The AudioSource is fetched once and kept, so later calls only restart playback.
    /// </summary>
    public void PlayEngineSound()
    {
        if (EngineSound == null)
        {
            EngineSound = GetComponent<AudioSource>();
        }
        if (EngineSound != null)
        {
            EngineSound.Play();
        }
    }

    #endregion

    /// <summary>
    /// Advanced once per physics step and read by IsGround to space out its raycast.
    /// </summary>
    void FixedUpdate()
    {
        FixedUpdateCounter++;
    }

    /// <summary>
    /// Update the Track effect for both tracks and  rotate the wheel
    /// Used when the tank is not mounted down or driver is not outside
    /// </summary>
    public virtual void TrackAndWheelUpdate(float h, float v, float tankSpeedMeterPerSecond,float chassisRotateSpeed, float deltaTime, bool isStop)
    {
        // h is the turn input and v the forward speed; v drives track travel directly in units per
        // second, and tankSpeedMeterPerSecond only scales the pitch ratio.
        bool isPlayerFrontMove = false;
        bool isPlayerBehindMove = false;

        float speedP = 1.0f;

        if(ChassisAnimator != null)
        {
            // Triggers compare v with the previous call's lastV before it is overwritten below.
            // Going from stopped or reverse to forward fires INCLINE_FORWARD once, and the mirror
            // case fires INCLINE_BACKWARD.
            if(v > 0 && !isStop)
            {
                if(lastV <= 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_FORWARD);
                }
            }
            else if(v < 0 && !isStop)
            {              
                if(lastV >= 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_BACKWARD);
                }
            }
            else
            {
                // On stopping, the trigger opposite to the last direction fires once;
                // isChassisStop still holds the previous call's flag, so a continued stop fires
                // nothing.
                if(!isChassisStop)
                {

                if(lastV < 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_FORWARD);
                }
                else if(lastV > 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_BACKWARD);
                }

                }
            }
        }

        isChassisStop = isStop;

        // A stop forces v to zero, so the rest of the method takes the turn-in-place branch driven
        // by h.
        if (isStop == true)
        {
            v = 0;
        }

        lastV = v;

        if (v == 0)
        {
            // In place, the chassis turns deltaTime·chassisRotateSpeed·h degrees, and a point at
            // half ChassisLength covers π·ChassisLength·degrees/360. For example, dt 0.02, speed
            // 90 and h 1 give 1.8 degrees. With ChassisLength 4 that is 0.0628, and over a 2.388
            // perimeter the wheels turn about 9.47 degrees.
            float DistancePerFrame = deltaTime * chassisRotateSpeed * h;
            float DistanceCirclePerFrame = ChassisLength * Mathf.PI * (DistancePerFrame / 360);//计算半圆弧距离
            float AnglePerFrame = DistanceCirclePerFrame / WheelPerimeter * 360;//半圆弧距离转换为轮子的半圆弧滚动角速度

            // The two tracks scroll in opposite directions while turning, but the same way while
            // driving. When turning, speedP reduces to |h| for any nonzero rotate speed.
            LeftTrackOffset.y -= DistanceCirclePerFrame;
            RightTrackOffset.y += DistanceCirclePerFrame;
            //速度比
            speedP = chassisRotateSpeed * Mathf.Abs(h) / chassisRotateSpeed;

            for (int i = 0; i < LeftWheels.Length; i++)
            {
                LeftWheels[i].Rotate(-AnglePerFrame, 0, 0);
            }

            for (int i = 0; i < RightWheels.Length; i++)
            {
                RightWheels[i].Rotate(-AnglePerFrame, 0, 0);
            }
            isPlayerFrontMove = false;
            isPlayerBehindMove = false;
        }
        else
        {
            // Travel is deltaTime·v; for example, dt 0.02 and v 5 give 0.1, and 0.1/2.388·360 ≈
            // 15.1 degrees of wheel turn. The left wheels take the negative angle and the right
            // wheels the positive one.
            float DistancePerFrame = deltaTime * v;
            float AnglePerFrame2 = DistancePerFrame / WheelPerimeter * 360;//Every frame, angle should be turn

            LeftTrackOffset.y -= DistancePerFrame;
            RightTrackOffset.y -= DistancePerFrame;
            // The ratio of current to top speed; for example, v 5 of 10 gives 0.5.
            speedP = Mathf.Abs(v) / tankSpeedMeterPerSecond;


            for (int i = 0; i < LeftWheels.Length; i++)
            {
                LeftWheels[i].Rotate(-AnglePerFrame2, 0, 0, Space.Self);
            }

            for (int i = 0; i < RightWheels.Length; i++)
            {
                RightWheels[i].Rotate(AnglePerFrame2, 0, 0);
            }

            // Moving forward shows the rear particle and reversing shows the front one; turning in
            // place shows neither.
            if (v > 0)  //Is forward
            {
                isPlayerFrontMove = false;
                isPlayerBehindMove = true;
            }
            else
            {
                isPlayerFrontMove = true;
                isPlayerBehindMove = false;
            }
        }

        // Offsets are pushed on every call; setMatOffset ignores ids that TankRender has not
        // cached.
        if (tankRender != null)
        {
            for (int i = 0; i < LeftTrackRenderIds.Length; i++)
            {
                tankRender.setMatOffset(LeftTrackRenderIds[i], "_MainTex", LeftTrackOffset);
            }
            for (int i = 0; i < RightTrackRenderIds.Length; i++)
            {
                tankRender.setMatOffset(RightTrackRenderIds[i], "_MainTex", RightTrackOffset);
            }
        }

        if (EngineSound != null)
        {
            // Pitch is floored at 0.85, so slow movement or a 0.5 ratio still plays at 0.85, while
            // full speed gives 1.
            EngineSound.pitch = speedP < 0.85 ? 0.85f : speedP;
        }

        RefreshMoveParticleShow(isPlayerFrontMove, isPlayerBehindMove);
    }

    #region 特效回调
    protected void RefreshMoveParticleShow(bool isFront, bool isBehind)
    {
        ShowFrontMoveParticle(isFront);
        ShowBehindMoveParticle(isBehind);
    }
    public Transform GetTurretBasePoint()
    {
        return TurretBasePoint;
    }

    /// <summary>
    ///  如果是激光特效（highTech）履带特效不显示
    /// </summary>
    public bool SkidmarkShow()
    {
        // activeSelf reports the holder's own flag, regardless of whether its parents are active.
        return TrackMarkHodler.activeSelf;
    }
    /// <summary>
    /// SetActive is called only when the state actually changes.
    /// </summary>
    public void ChangeSkidmark(bool show)
    {
        if (show)
        {
            if (!SkidmarkShow())
            {
                TrackMarkHodler.SetActive(true);
            }
        }
        else
        {
            if (SkidmarkShow())
            {
                TrackMarkHodler.SetActive(false);
            }
        }
    }

    /// <summary>
    /// activeInHierarchy is also false while a parent is inactive.
    /// </summary>
    public bool FrontMoveParticleShow()
    {
        return ParticleFrontMove != null && ParticleFrontMove.activeInHierarchy;
    }
    public void ShowFrontMoveParticle(bool show)
    {
        moveFontParticleShow_ = show;
        if (ParticleFrontMove == null)
        {
            // Only one load is started; calls made while it is in flight just update the stored
            // flag that the callback applies.
            if (moveFontParticleLoading_) return;
            moveFontParticleLoading_ = true;
            if (!string.IsNullOrEmpty(ParticleFrontMovePoint.particle))
            {
                TankLoader.instance.Load<GameObject>(ParticleFrontMovePoint.particle, ParticleFrontMovePoint.particle, (success, arg1, arg2) =>
                {
                    // The callback can arrive after this component is destroyed, and Unity's
                    // overloaded null check on this covers that case. A failed load leaves the
                    // particle unset.
                    if (this == null || !success) 
                        return;
                    ParticleFrontMove = Instantiate(arg2) as GameObject;
                    // Parented at zero local offset on the attach point, so it follows the
                    // chassis.
                    ParticleFrontMove.transform.SetParent(ParticleFrontMovePoint.attachPoint.transform);
                    ParticleFrontMove.transform.localPosition = Vector3.zero;
                    ParticleFrontMove.SetActive(moveFontParticleShow_);
                    moveFontParticleLoading_ = false;
                }, false, false);
            }
        }
        else
        {
            ParticleFrontMove.SetActive(moveFontParticleShow_);
        }
    }

    public bool BehindMoveParticleShow()
    {
        return ParticleBehindMove != null && ParticleBehindMove.activeInHierarchy;
    }
    public void ShowBehindMoveParticle(bool show)
    {
        moveBehindParticleShow_ = show;
        if (ParticleBehindMove == null)
        {
            // A null holder or empty particle name means there is nothing to load, so the call
            // returns without touching the loading flag.
            if (moveBehindParticleLoading || ParticleBehindMovePoint == null || string.IsNullOrEmpty(ParticleBehindMovePoint.particle))
                return;
            moveBehindParticleLoading = true;
            if (!string.IsNullOrEmpty(ParticleBehindMovePoint.particle))
            {
                TankLoader.instance.Load<GameObject>(ParticleBehindMovePoint.particle, ParticleBehindMovePoint.particle,(success, arg1, arg2) =>
                {
                    if (this == null || !success)
                        return;
                    ParticleBehindMove = Instantiate(arg2) as GameObject;
                    ParticleBehindMove.transform.SetParent(ParticleBehindMovePoint.attachPoint.transform);
                    ParticleBehindMove.transform.localPosition = Vector3.zero;
                    ParticleBehindMove.SetActive(moveBehindParticleShow_);
                    moveBehindParticleLoading = false;
                }, false, false);
            }
        }
        else
        {
            ParticleBehindMove.SetActive(moveBehindParticleShow_);
        }
    }

    /// <summary>
    /// Loads through a coroutine started on this component, so deactivating this GameObject before
    /// it finishes ends the load. Once the particle exists, later calls just re-activate it.
    /// </summary>
    public void ShowLvupParticle(bool show)
    {
        if (ParticleLvup == null)
        {
            if (!string.IsNullOrEmpty(ParticleLvupPoint.particle))
            {
                StartCoroutine(TankLoader.instance.LoadEx<GameObject>(ParticleLvupPoint.particle, ParticleLvupPoint.particle, (success, arg1, arg2) =>
                {
                    if (this == null || !success)
                        return;

                    ParticleLvup = Instantiate(arg2) as GameObject;
                    Transform cacheTrans = ParticleLvup.transform;
                    cacheTrans.SetParent(ParticleLvupPoint.attachPoint);
                    cacheTrans.localPosition = Vector3.zero;
                    ParticleLvup.SetActive(true);
                }, false, false));
            }
        }
        else
        {
            ParticleLvup.SetActive(true);
        }
    }
    #endregion

    #region 动画回调
    public void PlayFireHeavyWeaponAnimation()
    {
        if (ChassisAnimator != null)
        {
            ChassisAnimator.SetTrigger(ChassisAnimatorState.FIRE_HEAVY_WEAPON);
        }
    }

    public void PlayFireLightWeaponAnimation()
    {
        if (ChassisAnimator != null)
        {
            ChassisAnimator.SetTrigger(ChassisAnimatorState.FIRE_LIGHT_WEAPON);
        }
    }

    public void PlayHitAnimation(TankType hitType)
    {
        if (ChassisAnimator != null)
        {
            // The two light classes use LIGHT_HIT, and the medium and heavy classes share HIT; any
            // other TankType fires no trigger.
            switch (hitType)
            {
                case TankType.TT_LIGHT_WEIGHT:
                case TankType.TT_SUPPER_LIGHT_WEIGHT:
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.LIGHT_HIT);
                    break;
                case TankType.TT_MID_WEIGHT:
                case TankType.TT_SUPPER_MID_WEIGHT:
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.HIT);
                    break;
                case TankType.TT_HEAVY_WEIGHT:
                case TankType.TT_SUPPER_HEAVY_WEIGHT:
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.HIT);
                    break;
            }
        }
    }
    public void PlayFireAnimation()
    {
        if (ChassisAnimator != null)
        {
            ChassisAnimator.SetTrigger(ChassisAnimatorState.FIRE);
        }
    }

    public void PlayIdleAnimation()
    {
        if (ChassisAnimator != null)
        {
            ChassisAnimator.SetTrigger(ChassisAnimatorState.IDLE);
        }
    }
#endregion

    /// <summary>
    /// Returned as stored between raycasts, so calls in between reuse the last result.
    /// </summary>
    bool HitGround = false;
    public bool IsGround()
    {
        //FixedUpdateCounter always start as zero so this condition would pass in the first FixedUpdate call 
        if (FixedUpdateCounter % 6 == 0)
        {
            RaycastHit hit;
            // The 0.5 ray follows TurretBasePoint's own down axis, so it tilts with the turret
            // base.
            if (Physics.Raycast(TurretBasePoint.position, -TurretBasePoint.up, out hit, 0.5f))
            {
                HitGround = true;
            }
        }
        return HitGround;
    }

    /// <summary>
    /// Requires a Rigidbody on this object. On the ground, physics may rotate the body freely, and
    /// angles are only corrected when they pass a tipping range. In the air, x and z are zeroed and
    /// rotation is frozen, so the chassis stays level.
    /// </summary>
    public void MaintainStableRotation()
    {
        if (IsGround())
        {
            Vector3 euler = mTrans.localEulerAngles;

            // Together the two ranges snap any angle from 80 to 270 degrees to 0; for example, z
            // 120 becomes 0, while z 30 or 300 is kept.
            if (euler.z >= 80 && euler.z <= 180)
                euler.z = 0f;
            else if (euler.z > 180 && euler.z <= 270)
                euler.z = 0f;

            if (euler.x >= 80 && euler.x <= 180)
                euler.x = 0f;
            else if (euler.x > 180 && euler.x <= 270)
                euler.x = 0f;


            mTrans.localEulerAngles = euler;
            GetComponent<Rigidbody>().freezeRotation = false;
        }
        else
        {
            Vector3 euler = mTrans.localEulerAngles;
            euler.x = 0;
            euler.z = 0;
            mTrans.localEulerAngles = euler;
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
}
