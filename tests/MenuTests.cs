/*
 * Checks the main menu's windows and buttons, how allAds sends each ad place to a network, each
 * network's fallbacks and caching, and the cross-promotion buttons. Every test starts from the
 * menu that GameTest opened under its default plan. Tests that need other remote data write it
 * with Plan or Remote. They then either call showAllAds, which reads the plan again on each call,
 * or restart the game with Game.Start. Ads appear only after a short wait, so most checks follow
 * "wait 0.1".
 */
using System.Linq;
using AppTrackerUnitySDK;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuOpensWithWindowsHiddenAndTheEntryAd()
    {
        var menu = Find<mainmenu>();
        Assert.False(menu.exitwind.enabled);
        Assert.False(menu.ratewind.enabled);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.1");
        // The default plan maps "entry" to chartboost.
        Assert.Equal(1, Count("Chartboost: show interstitial Default"));
    }

    [Fact]
    public void PlayClicksShowsThePlayAdAndOpensTheLevelSelect()
    {
        Fresh();
        Do("press play");
        // The touch sound comes first and the AdMob ad second, since the play place maps to
        // admobInt.
        Assert.Equal(new[] { "Sound touch", "AdMob: show interstitial" }, Engine.log.Take(2));
        Assert.Equal("MadLevel", Engine.sceneName);
    }

    [Fact]
    public void ExitWindowOpensClosesAndQuits()
    {
        var menu = Find<mainmenu>();
        Do("press exit");
        Assert.True(menu.exitwind.enabled);
        // While the exit window is open, the play, rate and more buttons are disabled. Nopressed
        // turns them back on.
        Assert.False(menu.playbtn.enabled || menu.ratebtn.enabled || menu.morebtn.enabled);
        Do("press Nopressed");
        Assert.False(menu.exitwind.enabled);
        Assert.True(menu.playbtn.enabled && menu.ratebtn.enabled && menu.morebtn.enabled);
        Do("press yespressed");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeShowsTheRateWindowWithTheExitAd()
    {
        var menu = Find<mainmenu>();
        Fresh();
        // Escape shows the rate window along with the exit place's AppLovin ad. "later" swaps it
        // for the exit window, and "back" closes both.
        Do("key Escape", "wait 0.1");
        Assert.True(menu.ratewind.enabled);
        Assert.Equal(1, Count("AppLovin: show interstitial"));
        Do("press later");
        Assert.False(menu.ratewind.enabled);
        Assert.True(menu.exitwind.enabled);
        Do("press back");
        Assert.False(menu.ratewind.enabled || menu.exitwind.enabled);
        Assert.True(menu.playbtn.enabled && menu.ratebtn.enabled && menu.morebtn.enabled);
    }

    [Fact]
    public void LinksOpenTheMarketTheMoreAppsPageAndFacebook()
    {
        Fresh();
        // rate maps to leadbolt and moregames to unityWleadbolt, which shows a plain Unity Ads
        // video.
        Do("press rateUrl", "wait 0.1");
        Assert.Equal(1, Count("OpenURL market://details?id=com.lorletor.traintransportfarmanimals"));
        Assert.Equal(1, Count("Leadbolt: show inapp"));
        Do("press moregames", "wait 0.1");
        Assert.Equal(1, Count("OpenURL " + allAds.MORE_APPS_URL));
        Assert.Equal(1, Count("Unity Ads: show"));
        Do("press fbLink");
        Assert.Equal(1, Count("OpenURL https://www.facebook.com/lorletor"));
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        var image = Find<mainmenu>().volumeBtn.GetComponent<UnityEngine.UI.Image>();
        Do("press triggerAudio");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("off", image.sprite.name);
        Do("press triggerAudio");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("on", image.sprite.name);
    }

    [Fact]
    public void SteeringChoiceIsStoredAndTurnsTheButtonsBackOn()
    {
        var menu = Find<mainmenu>();
        // Each option, opened from settings, stores its own value under optSteering and turns the
        // three menu buttons back on.
        foreach (var (button, choice) in new[] { ("optTilt", "Tilt"), ("optTouch", "Touch"), ("optSteer", "Steer") })
        {
            Do("press settings");
            Assert.False(menu.playbtn.enabled || menu.ratebtn.enabled || menu.morebtn.enabled);
            Do("press " + button);
            Assert.Equal(choice, PlayerPrefs.GetString("optSteering"));
            Assert.True(menu.playbtn.enabled && menu.ratebtn.enabled && menu.morebtn.enabled);
        }
    }

    [Fact]
    public void RewardedVideoIsShownWhenReady()
    {
        Do("press ShowAd rewardedVideo");
        Assert.Equal(1, Count("Unity Ads: show rewardedVideo"));
    }

    [Fact]
    public void AdsStartWithEveryNetworkSetUpAndInterstitialsCached()
    {
        // At start every network is set up and has an ad cached, and AdMob has loaded exactly one
        // interstitial.
        Assert.True(Advertisement.IsReady());
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Assert.True(AppTrackerAndroid.isAdReady("inapp"));
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default) && Chartboost.hasMoreApps(CBLocation.Default));
        Assert.Equal(1, Count("AdMob: load interstitial"));
    }

    [Theory]
    [InlineData("admobInt", "AdMob: show interstitial")]
    [InlineData("rewardedUnity", "Unity Ads: show rewardedVideo")]
    [InlineData("applovin", "AppLovin: show interstitial")]
    [InlineData("chartboost", "Chartboost: show interstitial Default")]
    [InlineData("unityWadmob", "Unity Ads: show")]
    [InlineData("unityWleadbolt", "Unity Ads: show")]
    [InlineData("leadbolt", "Leadbolt: show inapp")]
    public void AdPlanShowsThePlacesNetwork(string network, string shown)
    {
        // The plan is rewritten after the start, and showAllAds picks it up. Assert.Single also
        // proves that no second, fallback ad was shown; for example, unityWadmob prints only
        // "Unity Ads: show".
        Plan("entry|chartboost^place|" + network);
        Fresh();
        Find<allAds>().showAllAds("place");
        Do("wait 0.1");
        Assert.Equal(shown, Assert.Single(Engine.log, l => l.Contains(": show")));
    }

    [Fact]
    public void EmptyNetworkNameShowsOneAdAtRandom()
    {
        // A blank network name still leads to exactly one ad.
        Plan("place| ");
        Fresh();
        Find<allAds>().showAllAds("place");
        Do("wait 0.1");
        Assert.Single(Engine.log, l => l.Contains(": show"));
    }

    [Fact]
    public void NothingIsShownForAPlaceMissingFromThePlanOrAFailedRead()
    {
        Fresh();
        Find<allAds>().showAllAds("nowhere");
        Do("wait 0.1");
        // Deleting the root makes the plan read fail. This must show nothing and log no error,
        // because Dispose fails on any "Error: " line.
        System.IO.Directory.Delete(root, true);
        Find<allAds>().showAllAds("entry");
        Do("wait 0.1");
        Assert.DoesNotContain(Engine.log, l => l.Contains(": show"));
    }

    [Fact]
    public void AdMobShowsALoadedInterstitialAndLoadsOneThatIsNot()
    {
        Fresh();
        // The first call uses the interstitial loaded at start. The second finds none loaded, so
        // it loads one and then shows it.
        allAds.adMobInt();
        Assert.Equal(new[] { "AdMob: show interstitial" }, Engine.log);
        allAds.adMobInt();
        Assert.Equal(new[] { "AdMob: show interstitial", "AdMob: load interstitial", "AdMob: show interstitial" }, Engine.log);
    }

    [Fact]
    public void AppLovinFallsBackToLeadbolt()
    {
        Fresh();
        allAds.appLovinAd();
        // The preloaded AppLovin ad is used up by the first call, so the second call shows
        // Leadbolt instead.
        allAds.appLovinAd();
        Assert.Equal(new[] { "AppLovin: show interstitial", "Leadbolt: show inapp" }, Engine.log.Where(l => l.Contains(": show")));
    }

    [Fact]
    public void LeadboltIsCachedAgainAfter80Frames()
    {
        allAds.leadboltAds();
        Assert.False(AppTrackerAndroid.isAdReady("inapp"));
        // Showing Leadbolt leaves no ad ready through 80 frames, and one is ready again on the
        // 81st.
        for (int i = 0; i < 80; i++) Engine.Frame();
        Assert.False(AppTrackerAndroid.isAdReady("inapp"));
        Engine.Frame();
        Assert.True(AppTrackerAndroid.isAdReady("inapp"));
    }

    [Fact]
    public void CrossPromotionPutsTheIconOnBothButtonsAndOpensTheLink()
    {
        Remote("www.solnovik.com/links.txt", "2");
        Remote("www.solnovik.com/titles.txt", "0|Farm|http://farm.example/|http://www.solnovik.com/icon.png^1|Zoo|http://zoo.example/|http://www.solnovik.com/icon.png");
        // The icon is copied from the test's own on.png. The game is then restarted so it reads
        // the two links and titles and loads the icon, which both buttons then show at one pixel
        // in width and height.
        System.IO.File.Copy(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", "on.png"), System.IO.Path.Combine(root, "www.solnovik.com", "icon.png"));
        Game.Start();
        Do("wait 0.1", "press onClickLink");
        var promo = Find<readTxtURL>();
        Assert.Contains(promo.linkURL, new[] { "http://farm.example/", "http://zoo.example/" });
        Assert.Equal(1, Count("OpenURL " + promo.linkURL));
        Assert.Equal(1, promo.btnObject.GetComponent<UnityEngine.UI.Image>().sprite.texture.width);
        Assert.Equal(1, promo.btnObject1.GetComponent<UnityEngine.UI.Image>().sprite.texture.height);
    }

    [Fact]
    public void CrossPromotionHidesBothButtonsWhenTheListCannotBeRead()
    {
        // No links file was written, so the read fails and both buttons are hidden.
        Do("wait 0.1");
        var promo = Find<readTxtURL>();
        Assert.False(promo.btnObject.activeSelf || promo.btnObject1.activeSelf);
    }

    [Fact]
    public void PurchasedBoostHidesBtn1AndShowsNoEntryAd()
    {
        // The flag is static, so it is set before the restart and reset in finally, leaving later
        // tests to start without the boost.
        GameDataExample.IsBoostPurchased = true;
        try
        {
            Game.Start();
            Do("wait 0.1");
            Assert.False(Find<mainmenu>().btn1.activeSelf);
            Assert.Equal(0, Count("Chartboost: show interstitial Default"));
        }
        finally { GameDataExample.IsBoostPurchased = false; }
    }
}
