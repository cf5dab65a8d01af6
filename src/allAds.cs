/*
 * Sets up several ad SDKs when the component starts and shows an interstitial from one of them on
 * request. showAllAds starts adCheck, which downloads a text file named after PACKAGE_NAME. The
 * file is split into '^'-separated records of 'name|type' fields, and adCheck calls sendAd with
 * the type of each record whose name matches the requested placement. sendAd maps that type string
 * to one of the static show methods, and picks a type at random when it gets null or empty. AdMob
 * and AppTracker event handlers keep the readiness flags IsInterstisialsAdReady and
 * hasInterstitial current, and Update polls AppTracker readiness every 81 frames.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using ChartboostSDK;
public class allAds : MonoBehaviour
{
	/// <summary>
	/// Used to build the remote config file name in adCheck and the store link in mainmenu.
	/// </summary>
	public static string PACKAGE_NAME = "com.lorletor.traintransportfarmanimals";
	public static string GAME_FULLNAME = "Train Transport Farm Animals";
	/// <summary>
	/// Opened by mainmenu's more-games button.
	/// </summary>
	public static string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Rival+Obtevel";
	//Train
	public static string Train_REMOVE_ADS = "train_transport_farm_animals";
	/// <summary>
	/// Passed both to AdMob Init and as the interstitial unit ID in Start.
	/// </summary>
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	/// <summary>
	/// Type string from the last matching remote record, or null after a download error.
	/// </summary>
	private string suggestedAdNumber;
	GoogleMobileAdBanner banner2;
	/// <summary>
	/// True while an AppTracker 'inapp' module is cached. The module events and Update's polling
	/// set it, and while it is false Update asks for a recache.
	/// </summary>
	private bool hasInterstitial;
	/// <summary>
	/// Frame counter for Update; starting at -1 makes the first frame poll at once.
	/// </summary>
	int count = -1;
	int adNum = 1;
	/// <summary>
	/// Static so the static show methods can read it. OnInterstisialsLoaded sets it and
	/// OnInterstisialsOpen clears it, so a shown interstitial counts as not ready until another
	/// load.
	/// </summary>
	private static bool IsInterstisialsAdReady = false;

	void Start()
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		
		AndroidAdMobController.instance.Init(MY_INTERSTISIALS_AD_UNIT_ID);
		AndroidAdMobController.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
		AndroidAdMobController.instance.SetGender(GoogleGender.Male);
		AndroidAdMobController.instance.AddKeyword("game");
		AndroidAdMobController.instance.SetBirthday(1989, AndroidMonth.MARCH, 18);
		AndroidAdMobController.instance.TagForChildDirectedTreatment(false);
		// Handlers are attached before LoadInterstitialAd so the loaded event for this first
		// request reaches OnInterstisialsLoaded.
		AndroidAdMobController.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
		AndroidAdMobController.instance.OnInterstitialOpened += OnInterstisialsOpen;
		AndroidAdMobController.instance.LoadInterstitialAd ();

		// AppLovin keeps an interstitial preloaded for appLovinAd.
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial ();

		AppTrackerUnitySDK.AppTrackerAndroid.startSession("YOUR_APPTRACKER_API_KEY");
		AppTrackerUnitySDK.AppTrackerAndroid.onModuleClosedEvent += onModuleClosedEvent; // fires when module view closes
		AppTrackerUnitySDK.AppTrackerAndroid.onModuleFailedEvent += onModuleFailedEvent; // fires when module fails with error description
		AppTrackerUnitySDK.AppTrackerAndroid.onModuleLoadedEvent += onModuleLoadedEvent; // fires when module is loaded from the cache
		AppTrackerUnitySDK.AppTrackerAndroid.onModuleCachedEvent += onModuleCachedEvent; // fires when module is finished caching
		// Starts caching the 'inapp' module; the cached and failed events then set
		// hasInterstitial.
		AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp"); //This will start the caching of in-apps

		// Auto-caching is enabled, and the default interstitial and more-apps slots are cached up
		// front for chartboostAdsInter and CBMoreAppsAds.
		Chartboost.setAutoCacheAds (true);
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheMoreApps (CBLocation.Default); 

	}

	void Awake ()
	{

	}

	/// <summary>
	/// Returns at once; the ad, if any, is chosen after the download finishes.
	/// </summary>
	public void showAllAds(string adName)
	{
		StartCoroutine(adCheck(adName));
	}

	public void sendAd(string sugAdNumber)
	{
		// Type names shared by sendAd and the remote file; 'unityWadmob' and 'unityWleadbolt' try
		// Unity Ads first and then fall back.
		string[] types = new string[7];
		types[0] = "admobInt";
		types[1] = "rewardedUnity";
		types[2] = "applovin";
		types[3] = "chartboost";
		types[4] = "unityWadmob";
		types[5] = "unityWleadbolt";
		types[6] = "leadbolt";


		string str = sugAdNumber;
		if(str == null || str == string.Empty)
		{
			// Random.Range with ints excludes the max, so any index from 0 to 6, and so any of the
			// seven types, can be picked.
			int rndgame = Random.Range(0, types.Length);
			str = types[rndgame];			
		}
		// A string that matches none of the types shows nothing.
		if(str == "admobInt")
		{
			
			adMobInt();
		}
		else if(str == "rewardedUnity")
		{

			ShowAd("rewardedVideo");
		}
		else if(str == "applovin")
		{
			appLovinAd();
		}
		else if(str == "leadbolt")
		{
			leadboltAds();
		}
		else if(str == "chartboost")
		{
			chartboostAdsInter();
		}
		else if(str == "unityWadmob")
		{
			adMobIntWithUnity();
		}
		else if(str == "unityWleadbolt")
		{
			unityAdsWLeadbolt();
		}
	}

	IEnumerator waitSec (float sec)
	{
		yield return new WaitForSeconds (sec);
	}
	/// <summary>
	/// Example: with a file 'play|chartboost^exit|applovin' and adName 'exit', this calls
	/// sendAd("applovin"). Every matching record triggers sendAd, and a matching record needs a
	/// second field. No match or a download error shows no ad.
	/// </summary>
	IEnumerator adCheck(string adName)
	{
		string url = "http://www.veldalix.com/Ads/" + PACKAGE_NAME + ".txt";

		WWW w = new WWW(url);
		yield return w;
		if(w.isDone)
		{
			if(w.error != null)
			{
				suggestedAdNumber = null;
			}
			else
			{
				string[] linesInFile = w.text.Split('^');
				foreach (string line in linesInFile)
				{
					string[] sectionInLine = line.Split('|');
					string remoteAdName = sectionInLine[0].Trim();
					if(adName == remoteAdName)
					{
						suggestedAdNumber = sectionInLine[1].Trim();
						sendAd(suggestedAdNumber);
					}
				}
			}
		}
	}


	/// <summary>
	/// Polling runs on the first frame and then every 81 frames. The polling frame resets count to
	/// 0 and then increments it to 1, so count &gt; 80 next holds 81 frames later. A missing module
	/// is requested again before readiness is read.
	/// </summary>
	void Update()
	{
		// interstisial ads
		if(count == -1 || count > 80)
		{
			if(hasInterstitial == false)
			{
				AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
			}
			hasInterstitial = AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp");
			count = 0;
		}
		count ++;
	}


	/// <summary>
	/// Shows the zone only if Unity Ads reports it ready; otherwise nothing happens and
	/// AdCallbackHandler is not called.
	/// </summary>
	public void ShowAd(string zone = "rewardedVideo")
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;
		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}
	}

	void AdCallbackHandler(ShowResult result)
	{
		// Only skipped and failed results are logged; a finished view has no follow-up here.
		switch (result)
		{
		case ShowResult.Finished:
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log("Ad failed");
			break;
		}
	}

	public void LoadAdsInterstitial ()
	{
	}

	/// <summary>
	/// When no AdMob interstitial is flagged ready, it calls StartInterstitialAd instead of
	/// ShowInterstitialAd.
	/// </summary>
	public static void adMobInt()
	{
		if (IsInterstisialsAdReady == false) 
		{
			AndroidAdMobController.instance.StartInterstitialAd ();
		} 
		else 
		{
			AndroidAdMobController.instance.ShowInterstitialAd ();
		}
	}

	/// <summary>
	/// Unity Ads' default placement goes first. AdMob is tried only when its interstitial is
	/// flagged ready, and otherwise nothing is shown.
	/// </summary>
	public static void adMobIntWithUnity()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else if(IsInterstisialsAdReady)
		{
			if (IsInterstisialsAdReady == false) 
			{
				AndroidAdMobController.instance.StartInterstitialAd ();
			} 
			else 
			{
				AndroidAdMobController.instance.ShowInterstitialAd ();
			}
		}
	}

	/// <summary>
	/// Falls back to the AppTracker 'inapp' module when AppLovin has nothing preloaded.
	/// </summary>
	public static void appLovinAd()
	{
		if (AppLovin.HasPreloadedInterstitial ()) 
		{
			AppLovin.ShowInterstitial();
		} 
		else if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
		{
			AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
		}
	}


	public static void leadboltAds()
	{
		if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
		{
			AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
		}
	}

	public static void leadboltVideoAds()
	{
		// The video module is only requested on Android.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video"))
			{
				AppTrackerUnitySDK.AppTrackerAndroid.loadModule("video");
			}
		}
	}

	public static void unityAds()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}

	public static void unityAdsWLeadbolt()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
		{
			AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
		}
	}

	/// <summary>
	/// Shows only a cached interstitial; with nothing cached the call does nothing.
	/// </summary>
	public static void chartboostAdsInter()
	{
		if(Chartboost.hasInterstitial(CBLocation.Default)) 
		{
			Chartboost.showInterstitial(CBLocation.Default);
		} 
	}

	public static void CBMoreAppsAds()
	{
		if(Chartboost.hasMoreApps(CBLocation.Default)) 
		{
			Chartboost.showMoreApps(CBLocation.Default);
		}
	}


	private void OnInterstisialsLoaded ()
	{
		IsInterstisialsAdReady = true;
	}

	private void OnInterstisialsOpen ()
	{
		IsInterstisialsAdReady = false;
	}

	private void OnInterstitialLoaded() {
		Debug.Log("OnInterstitialLoaded catched with C# Actions usage");
	}

	/// <summary>
	/// Shows a popup naming the product and reports the in-app request to AdMob as resolved
	/// successfully.
	/// </summary>
	private void OnInAppRequest( string productId ) {
		AN_PoupsProxy.showMessage("In App Request", "In App Request for product Id: "  + productId + " received");
		AndroidAdMobController.instance.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
	}

	void onModuleClosedEvent(string placement){
		print("onModuleClosed:"+placement);
	}
	
	/// <summary>
	/// A failure reported with cached true leaves an 'inapp' module available, so the flag goes
	/// back to true.
	/// </summary>
	void onModuleFailedEvent(string placement, string error, bool cached){
		print("onModuleFailed:"+placement+":"+error+":"+cached);
		if(cached && placement.Equals("inapp"))
		{
			hasInterstitial = true;
		}
		
	}
	
	void onModuleLoadedEvent(string placement){
		print("onModuleLoaded:"+placement);
		// Once the 'inapp' module is shown its cache is spent, so the flag drops and Update
		// requests a new one on its next poll.
		if(placement.Equals("inapp"))
		{
			hasInterstitial = false;
		}

	}
	
	void onModuleCachedEvent(string placement){
		if(placement.Equals("inapp"))
		{
			hasInterstitial = true;
		}
		print("onModuleCached:"+placement);
	}
	
	void onModuleClickedEvent(string placement){
		print("onModuleClicked:"+placement);
	}
	
	void onMediaFinishedEvent(bool viewCompleted){
		print("onMediaFinished:"+viewCompleted);
	}
	 
}
