/*
 * Loads the main and backscreen ad images into textures indexed by banner id, and gives a banner
 * its texture and link by that id. Awake sets Instance and the analytics object; Start begins both
 * loads, so the URL arrays must be filled before it, and calling Start again reloads. Each ready
 * flag, and MainLastUpdated for main ads, is set only after every URL in that list has been tried.
 */
using UnityEngine;
using System.Collections;

public class IAS_Manager : MonoBehaviour
{
	public static IAS_Manager Instance;

	public IAS_Analytics IAS_Log;

	public string BundleID;
	public string AppVersion;

	// The ads, by IAS_Handler.bannerID: their image URLs and their links.
	public string[] MainImageURLs = new string[0];
	public string[] MainAdURLs = new string[0];
	public string[] BackscreenImageURLs = new string[0];
	public string[] BackscreenAdURLs = new string[0];

	public bool Main_IASReady = false;
	public bool Backscreen_IASReady = false;
	public float MainLastUpdated = 0;

	private Texture[] MainTextures = new Texture[0];
	private Texture[] BackscreenTextures = new Texture[0];

	void Awake()
	{
		Instance = this;
		IAS_Log = new IAS_Analytics();
	}

	void Start()
	{
		StartCoroutine(LoadAds(false));
		StartCoroutine(LoadAds(true));
	}

	private IEnumerator LoadAds(bool Backscreen)
	{
		string[] ImageURLs = Backscreen ? BackscreenImageURLs : MainImageURLs;
		Texture[] Textures = new Texture[ImageURLs.Length];

		for (int i = 0; i < ImageURLs.Length; i++)
		{
			WWW ImageRequest = new WWW(ImageURLs[i]);
			yield return ImageRequest;

			// A failed image leaves its slot null, so later textures keep the same index as their
			// links.
			if (string.IsNullOrEmpty(ImageRequest.error)) Textures[i] = ImageRequest.texture;
			else Debug.LogWarning("IAS: " + ImageRequest.error);
		}

		if (Backscreen)
		{
			BackscreenTextures = Textures;
			Backscreen_IASReady = true;
		}
		else
		{
			MainTextures = Textures;
			Main_IASReady = true;
			MainLastUpdated = Time.time;
		}
	}

	public Texture GetAdTexture(int BannerID, bool Backscreen)
	{
		Texture[] Textures = Backscreen ? BackscreenTextures : MainTextures;
		// Each array is checked against its own length: with two main images, id 1 gives the
		// second texture, and id 2 or -1 gives null.
		return BannerID >= 0 && BannerID < Textures.Length ? Textures[BannerID] : null;
	}

	public string GetAdURL(int BannerID, bool Backscreen)
	{
		string[] AdURLs = Backscreen ? BackscreenAdURLs : MainAdURLs;
		return BannerID >= 0 && BannerID < AdURLs.Length ? AdURLs[BannerID] : string.Empty;
	}

	public void ProcessRequest(string URL)
	{
		new WWW(URL);
	}
}
