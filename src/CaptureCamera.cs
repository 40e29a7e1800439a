/*
 * Produces screenshots as Texture2D objects and hands them to a callback. CaptureFullScreen reads
 * the whole screen after rendering finishes. CaptureScreen renders one camera into a temporary
 * render texture and copies the region onto a white canvas. It then loads a logo asynchronously,
 * blends the logo in through CombineTextures and calls back.
 */
using System.Collections;
using UnityEngine;

public class CaptureCamera
{
    static string lastCaptureName;

    public static IEnumerator CaptureFullScreen(Callback<Texture2D> cb)
    {
        // ReadPixels copies from the current render target, so it waits until the frame is fully
        // drawn.
        yield return new WaitForEndOfFrame();

        Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        tex.Apply();
        if (cb != null)
        {
            cb(tex);
        }
    }

    public static void CaptureScreen(Camera ca, Rect rect, Callback<Texture2D> cb)
    {
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 24);
        ca.targetTexture = rt;
        ca.Render();
        RenderTexture.active = rt;
        // The canvas is 30 pixels larger in each dimension, so the 15-pixel offset below leaves a
        // white margin on every side; a 200x100 rect gives a 230x130 texture.
        Texture2D screenShot = new Texture2D((int)rect.width + 30, (int)rect.height + 30, TextureFormat.RGB24, false);
        screenShot.filterMode = FilterMode.Bilinear;

        Color[] fillColor = screenShot.GetPixels();
        for (int i = 0; i < fillColor.Length; ++i)
        {
            fillColor[i] = Color.white;
        }
        screenShot.SetPixels(fillColor);

        screenShot.ReadPixels(rect, 15, 15);
        screenShot.Apply(false);

        Color32[] c = screenShot.GetPixels32();

        ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Texture/Logo/GameLogo"), (string bundleName, UnityEngine.Object obj) =>
        {
            Texture2D logo = obj as Texture2D;
            screenShot = CombineTextures(new Vector2(15, 15), screenShot, logo);

            ca.targetTexture = null;
            ca.Render();
            RenderTexture.active = null;
            GameObject.Destroy(rt);
            if (cb != null)
            {
                cb(screenShot);
            }
        });
    }

    public static Texture2D CombineTextures(Vector2 startPoint, Texture2D texture, Texture2D watermask)
    {
        int width1 = texture.width;
        int height1 = texture.height;

        int width2 = watermask.width;
        int height2 = watermask.height;

        Color[] colors1 = texture.GetPixels();
        Color[] colors2 = watermask.GetPixels();

        int row = 0;
        int column = 0;
        int point = 0;
        for (int i = 0; i < colors2.Length; i++)
        {
            // Row is the watermark index divided by its width plus startPoint.x, and column is the
            // remainder plus startPoint.y; with width2 = 64 and start (15, 15), index 70 maps to
            // row 16, column 21.
            row = i / width2 + (int)startPoint.x;
            column = i % width2 + (int)startPoint.y;

            point = row * width1 + column;
            colors1[point] = Color.Lerp(colors1[point], colors2[i], colors2[i].a);
        }

        texture.SetPixels(colors1);
        texture.Apply(false);

        return texture;
    }
}
