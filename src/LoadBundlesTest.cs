/*
 * Debug component whose on-screen test button reads a file under StreamingAssets into memory,
 * loads it as an asset bundle and instantiates the bundle's main asset.
 */
using UnityEngine;
using System.Collections;
using System.IO; 
public class LoadBundlesTest : MonoBehaviour {
	public string streamingAssetsPath;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(0,0,100,20),"test"))
		{
			if (!string.IsNullOrEmpty(streamingAssetsPath)){
				StartCoroutine(loadBundle());
			}
		}
	}
	
	IEnumerator loadBundle()
	{
		// streamingAssetsPath holds a path relative to Application.streamingAssetsPath and is
		// joined to it with a slash.
		byte[] inBytes = File.ReadAllBytes(string.Format("{0}/{1}",Application.streamingAssetsPath,streamingAssetsPath));
		AssetBundleCreateRequest abcr = AssetBundle.LoadFromMemoryAsync(inBytes);
		yield return abcr;
		Instantiate(abcr.assetBundle.mainAsset);
	}
}
