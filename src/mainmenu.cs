/*
 * Runs the main menu. On start it sets landscape orientation and normal time scale and hides the
 * exit and rate windows. Unless the boost purchase flag is set, it asks the scene's allAds
 * component to show an ad for the placements entry, play, exit, rate and moregames. Button
 * handlers switch the window canvases and disable the main buttons while a window is open, then
 * re-enable them on back, no or a steering choice. The steering choice is saved in PlayerPrefs
 * under 'optSteering'.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class mainmenu : MonoBehaviour 
{
	public Canvas exitwind;
	public Canvas ratewind;
	public Button playbtn;
	public Button morebtn;
	public Button ratebtn;
	public Button volumeBtn;
	public AudioClip sound_touch;
	private AudioSource audio;
	private AudioClip defaultClip;
	public bool adsOff;
	public GameObject btn1;
	public allAds alladsObj;


	// Use this for initialization
	void Start () 
	{
		exitwind = exitwind.GetComponent<Canvas> ();
		ratewind = ratewind.GetComponent<Canvas> ();
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Time.timeScale = 1;
		audio = GetComponent<AudioSource>();
		audio.volume=1f;
		defaultClip=audio.clip;
		volumeBtn = volumeBtn.GetComponent<Button> ();
		playbtn = playbtn.GetComponent<Button> ();
		morebtn = morebtn.GetComponent<Button> ();
		ratebtn = ratebtn.GetComponent<Button> ();
		exitwind.enabled =false;
		ratewind.enabled =false;
		// Read once here. When the boost purchase is set, btn1 is hidden and every ad request in
		// this menu is skipped.
		adsOff = GameDataExample.IsBoostPurchased;
		if(adsOff == true)
		{
			btn1.SetActive(false);
		}
		// While ads are on, the scene must hold an allAds component, because showAllAds is called
		// on it directly.
		alladsObj = FindObjectOfType(typeof(allAds)) as allAds;
		if(adsOff == false)
		{
			alladsObj.showAllAds("entry");
		}
	}

	//SoundPlaying
	private void Play_ButtonClickSound()
	{
		// Plays the click over any running clip, with volume scale 5.
		audio.PlayOneShot(sound_touch, 5);
	}
	/// <summary>
	/// After 0.1 seconds, puts back the clip stored in Start and plays it looping.
	/// </summary>
	IEnumerator waitSeconds()
	{
		yield return new WaitForSeconds(0.1f);
		audio.clip=defaultClip;
		audio.loop=true;
		audio.Play();
	}
	public void triggerAudio()
	{
		// Any volume above 0 counts as on. Mutes or unmutes all audio through AudioListener.volume
		// and swaps the button sprite loaded from Resources ('off' or 'on').
		if (AudioListener.volume >0)
		{
			AudioListener.volume=0;
			volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
		}
		else
		{
			AudioListener.volume=1;
			volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
		}
	}


	// Play Game
	public void play()
	{
		Play_ButtonClickSound();
		if(adsOff == false)
		{
			alladsObj.showAllAds("play");
		}
		// The ad request was only started; the scene load follows at once without waiting for it.
		Application.LoadLevel ("MadLevel");
	}

	// Exit Window
	public void ratewind1()
	{
		if(adsOff == false)
		{
			alladsObj.showAllAds("exit");
		}
		ratewind.enabled=true;
		exitwind.enabled =false;
		playbtn.enabled =false;
		ratebtn.enabled =false;
		morebtn.enabled =false;
	}

	//App Rating
	public void  rateUrl()
	{
		Play_ButtonClickSound();
		if(adsOff == false)
		{
			alladsObj.showAllAds("rate");
		}
		Application.OpenURL("market://details?id=" + allAds.PACKAGE_NAME);
	}

	public void settings()
	{
		Play_ButtonClickSound();
		playbtn.enabled = false;
		ratebtn.enabled = false;
		morebtn.enabled = false;
	}

	//More Games
	public void moregames()
	{
		Play_ButtonClickSound();
		if(adsOff == false)
		{
			alladsObj.showAllAds("moregames");
		}
		Application.OpenURL(allAds.MORE_APPS_URL);
	}

	//Quitting
	public void exit()
	{
		exitwind.enabled =true;
		playbtn.enabled =false;
		ratebtn.enabled =false;
		morebtn.enabled =false;
	}
	public void yespressed()
	{
		Play_ButtonClickSound();
		Application.Quit ();
	}
	public void fbLink()
	{
		Play_ButtonClickSound();

		Application.OpenURL("https://www.facebook.com/lorletor");
	}
	public void Nopressed()
	{
		exitwind.enabled =false;
		playbtn.enabled =true;
		ratebtn.enabled =true;
		morebtn.enabled =true;
	}
	public void back()
	{
		exitwind.enabled =false;
		ratewind.enabled =false;
		playbtn.enabled =true;
		ratebtn.enabled =true;
		morebtn.enabled =true;
	}
	/// <summary>
	/// Second step of the exit flow: the rating window closes and the exit confirmation opens.
	/// </summary>
	public void later()
	{
		Play_ButtonClickSound();
		ratewind.enabled=false;
		exitwind.enabled =true;
	}
	void Update()
	{
		// Each Escape press runs ratewind1, so each press requests another 'exit' ad.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ratewind1();
		}
   	}


	/// <summary>
	/// Stores the steering mode and re-enables the main buttons that settings disabled.
	/// </summary>
	public void optTilt()
	{
		Play_ButtonClickSound();
		PlayerPrefs.SetString("optSteering", "Tilt");
		playbtn.enabled = true;
		ratebtn.enabled = true;
		morebtn.enabled = true;
	}

	public void optTouch()
	{
		Play_ButtonClickSound();
		PlayerPrefs.SetString("optSteering", "Touch");
		playbtn.enabled = true;
		ratebtn.enabled = true;
		morebtn.enabled = true;
	}

	public void optSteer()
	{
		Play_ButtonClickSound();
		Debug.Log("Steer");
			PlayerPrefs.SetString("optSteering", "Steer");
		playbtn.enabled = true;
		ratebtn.enabled = true;
		morebtn.enabled = true;
	}

	/// <summary>
	/// Shows the zone only if Unity Ads reports it ready, and logs skipped or failed results.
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

}
