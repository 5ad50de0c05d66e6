/*
 * Keeps a UITexture showing banner bannerID from IAS_Manager's main or backscreen set, and opens
 * the banner's URL when clicked. Update reloads the texture whenever MainLastUpdated is newer than
 * this handler's last successful load. A load waits until the matching set reports ready and has a
 * texture.
 */
using UnityEngine;
using System;

public class IAS_Handler : MonoBehaviour
{
	public int bannerID = 0;
	public bool backscreen_ad = false;
	private bool textureSet = false;
	private UITexture SelfUITex;

	private float StoredLastBannerUpdateTime = 0;
	
	void Awake()
	{
		SelfUITex = GetComponent<UITexture>();
	}

	void Start()
	{
		if (!textureSet) LoadTexture();
	}
	
	void Update()
	{
		// The reload check uses MainLastUpdated for both main and backscreen banners.
		if (IAS_Manager.Instance.MainLastUpdated > StoredLastBannerUpdateTime) textureSet = false;
		
		if (!textureSet) LoadTexture();
	}
		
	private void LoadTexture()
	{
		if (backscreen_ad && !IAS_Manager.Instance.Backscreen_IASReady) return;
		if (!backscreen_ad && !IAS_Manager.Instance.Main_IASReady) return;
		
		if (IAS_Manager.Instance.GetAdTexture(bannerID,backscreen_ad) != null)
		{
			SelfUITex.mainTexture = IAS_Manager.Instance.GetAdTexture(bannerID,backscreen_ad);
			
			// Recording the load time stops Update from reloading until IAS_Manager reports a
			// newer update.
			StoredLastBannerUpdateTime = Time.time;
			
			textureSet = true;
		}
	}

	private void OnClick()
	{
		if (backscreen_ad && !IAS_Manager.Instance.Backscreen_IASReady) return;
		if (!backscreen_ad && !IAS_Manager.Instance.Main_IASReady) return;
		
		string URL = IAS_Manager.Instance.GetAdURL(bannerID,backscreen_ad);
		
		// The click is logged with the store prefix removed from the URL label. An empty URL is
		// still logged but is not opened.
		IAS_Manager.Instance.IAS_Log.LogEvent("IAS Clicks",IAS_Manager.Instance.BundleID + (backscreen_ad ? " (backscreen)" : " (main)"), URL.Replace(@"amzn://apps/android?p=",@""), 0);
				
		if (URL != string.Empty) Application.OpenURL(URL);
	}
}
