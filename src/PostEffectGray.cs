/*
 * Camera image effect that blits each frame through a grayscale material, passing grayScaleAmount
 * as _LuminosityAmount. Init enables it only when the resources check passes, and activeEffect
 * toggles it only after Init has run.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]

[RequireComponent(typeof(Camera))]

public class PostEffectGray : PostEffectsBase
{
    public float grayScaleAmount = 1.0f;
    
    public Shader curShader;

    private Material curMaterial;

    public bool autoRun;
    bool isInit;

	void Start ()
    {
        base.Start();
        if (autoRun)
        {
            Init(true);
        }        
	}
	
    /// <summary>
    /// Falls back to the hidden shader looked up by name, builds or reuses the material, and
    /// reports success only when the effect is supported and the material exists.
    /// </summary>
    public override bool CheckResources()
    {
        CheckSupport(false);
        if (curShader == null)
        {
            curShader = Shader.Find("Hidden/PostEffectGray");
        }
        curMaterial = CheckShaderAndCreateMaterial(curShader, curMaterial);
        if (!isSupported)
        {
            ReportAutoDisable();
        }
        return isSupported && curMaterial != null;
    }
    public void Init(bool isEnable)
    {
        this.enabled = isEnable && CheckResources();
        CheckSupport(false);
        isInit = true;
    }

    public void activeEffect(bool isActive)
    {
        if (isInit)
        {
            this.enabled = isActive;
        }
    }
    
	void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (this == null || curMaterial == null)
        {
            return;
        }

        // If the check fails, the frame is copied through unchanged.
        if (!CheckResources())
        {
            Graphics.Blit(sourceTexture, destTexture);
            return;
        }
        curMaterial.SetFloat("_LuminosityAmount", grayScaleAmount);
        Graphics.Blit(sourceTexture, destTexture, curMaterial);
    }

    void Update()
    {
        // Kept within 0 to 1 every frame before it reaches the shader.
        grayScaleAmount = Mathf.Clamp(grayScaleAmount, 0.0f, 1.0f);
    }

    void OnDestroy()
    {
        if (curMaterial != null)
        {
            DestroyImmediate(curMaterial);
        }
    }
}
