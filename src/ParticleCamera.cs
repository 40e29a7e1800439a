/*
 * Renders an orthographic camera into its own 512x512 texture with a 16-bit depth buffer. A
 * coroutine forces a manual Render at the end of every frame for as long as the object lives.
 */
using UnityEngine;
using System.Collections;
 
[RequireComponent(typeof(Camera))]
public class ParticleCamera : MonoBehaviour {
     
     private RenderTexture _renderTexture;
     
     void Awake () {
         if(!GetComponent<Camera>().orthographic) {
             Debug.LogError("The particle camera must be orthographic in order to work.");
         }
         _renderTexture = new RenderTexture(512, 512, 16);
         GetComponent<Camera>().targetTexture = _renderTexture;
         
        StartCoroutine(RenderParticles());
     }
     
     IEnumerator RenderParticles () {
         while (true) {
             // The previously active render texture is restored afterwards so other rendering is
             // unaffected.
             RenderTexture currentRT = RenderTexture.active;
             RenderTexture.active = GetComponent<Camera>().targetTexture;
             GetComponent<Camera>().Render();
             RenderTexture.active = currentRT;
             yield return new WaitForEndOfFrame();
         }
     }
 }
