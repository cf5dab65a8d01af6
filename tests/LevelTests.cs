using MadLevelManager;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>Picks the level, loads the first set of animals, drives to the station and drops the second set.</summary>
    static void Play(int level, string loads, string drops)
    {
        Do("level " + level);
        foreach (char animal in loads) Do("enter train Animal" + animal);
        Do("wait 3.1", "slider 5", "wait 1", "enter train EndOfGame");
        foreach (char animal in drops) Do("enter train Animal1_" + animal);
    }

    [Fact]
    public void Level2IsWonThreeSecondsAfterItsSecondDrop()
    {
        Do("press play");
        Play(2, "32", "3");
        var play = Find<gameplay>();
        Do("wait 3.1");
        Assert.False(play.success.enabled);
        Do("enter train Animal1_2");
        var sound = Find<TrainController>().audio;
        Assert.Equal("winSound", sound.clip.name);
        Assert.True(sound.isPlaying);
        Do("wait 2.9");
        Assert.False(play.success.enabled);
        Do("wait 0.2");
        Assert.True(play.success.enabled);
        Assert.True(MadLevelProfile.IsCompleted("Level 2"));
    }

    [Fact]
    public void NextLevelLoadsTheNextLevelOrTheLevelSelectAfterTheLast()
    {
        Play(2, "32", "32");
        Do("wait 3.1", "press nextlevel", "wait 2.1");
        Assert.Equal("level", Engine.sceneName);
        Assert.Equal("L3", MadLevel.arguments);
        Play(10, "6723", "6327");
        Do("wait 3.1", "press nextlevel", "wait 2.1");
        Assert.Equal("MadLevel", Engine.sceneName);
    }

    [Fact]
    public void Level10IsWonOnItsFourthDrop()
    {
        Play(10, "6723", "632");
        var play = Find<gameplay>();
        Do("wait 3.1");
        Assert.False(play.success.enabled);
        Do("enter train Animal1_7", "wait 3.1");
        Assert.True(play.success.enabled);
    }
}
