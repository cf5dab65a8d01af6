using UnityEngine;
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
        Assert.Equal(1, Count("Chartboost: show interstitial Default"));
    }
}
