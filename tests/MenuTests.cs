/*
 * The main menu's jobs: panels, mission map, level loading, quitting, sound, the two shops, sharing,
 * the screenshot and the ad set-up.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PanelsOpenOneAtATimeAndClose()
    {
        // Opening a second panel closes the first.
        Run("click Canvas OpenPanel ExtraLifes; click Canvas OpenPanel Upgrades");
        Assert.False(Active("ExtraLifes"));
        Assert.True(Active("Upgrades"));
        // A panel hidden with setDeactiveGameObject can be opened again, and CloseCurrent closes
        // whichever panel is open.
        Run("click Menu setDeactiveGameObject Upgrades; click Canvas OpenPanel Upgrades");
        Assert.True(Active("Upgrades"));
        Run("click Canvas CloseCurrent; click Menu setDeactiveGameObject Missions");
        Assert.False(Active("Upgrades"));
        Assert.False(Active("Missions"));
    }

    [Fact]
    public void CompletedLevelUnlocksTheNextStageKeptAndShownOpenButTheLastOpensNothing()
    {
        Assert.True(Active("Stage2Locked"));
        Assert.False(Get<Button>("Stage2").interactable);
        Level();
        ClearBricks();
        // Clearing stage 1 unlocks stage 2 after a menu restart, so the unlock is stored in
        // PlayerPrefs; stage 3 stays closed.
        Run("frames 1");
        Program.Start();
        Assert.True(Active("Stage2Open"));
        Assert.False(Active("Stage2Locked"));
        Assert.True(Get<Button>("Stage2").interactable);
        Assert.False(Active("Stage3Open"));
        Run("click Menu LoadLevel Stage9; frames 6");
        ClearBricks();
        Run("frames 1");
        // Clearing Stage9 stores no new mission key, so Mission_1_2 remains the only one.
        Assert.Equal(new[] { "Mission_1_2" }, Engine.Prefs().Select(p => p.Key).Where(k => k.StartsWith("Mission_")));
    }

    [Fact]
    public void StageOneIsOpenEvenWhenStoredLocked()
    {
        // Stores stage 1 as locked; after the restart it is still shown open and can be clicked.
        Run("click Temp setStageStatus 1 1 false");
        Program.Start();
        Assert.True(Active("Stage1Open"));
        Assert.True(Get<Button>("Stage1").interactable);
    }

    [Fact]
    public void LoadLevelShowsProgressThenTheStage()
    {
        Run("click Menu LoadLevel Stage3; frames 2");
        Assert.True(Active("LoadingPanel"));
        // Two frames in, the loading bar is at a quarter; two frames later the scene Level_1_3 is
        // loaded for Stage3.
        Assert.Equal(0.25f, Get<Slider>("LoadingBar").value);
        Run("frames 2");
        Assert.Equal("Level_1_3", Engine.sceneName);
        Assert.True(Active("Player"));
    }

    [Fact]
    public void QuitButtonAndEscapeKeyQuit()
    {
        Run("click Menu Quit");
        Assert.True(Engine.quit);
        // Restarting clears the quit flag, and Escape sets it again on the next frame.
        Program.Start();
        Run("frames 1");
        Assert.False(Engine.quit);
        Run("key Escape; frames 1");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SoundToggleMutesMusicAndIsReappliedAtStart()
    {
        float music, sfx;
        // After one toggle and a restart, the music channel is at −80 and the sprite is SoundOff,
        // so the mute is reapplied from PlayerPrefs.
        Run("frames 1; click SoundButton SoundButtonClicked");
        Program.Start();
        Run("frames 1");
        Assert.True(Get<MixLevels>("SoundButton").audioMixer.GetFloat("backGround", out music));
        Assert.Equal(-80f, music);
        Assert.Equal("SoundOff", Get<Image>("SoundButton").sprite.name);
        // The second toggle unmutes the music back to 0. The sfx level of −10 is set through both
        // the button and Temp, and it survives the next restart.
        Run("click SoundButton SoundButtonClicked; click SoundButton SetsfxLevel -10; click Temp setSfxSoundsValue -10");
        Get<MixLevels>("SoundButton").audioMixer.GetFloat("backGround", out music);
        Get<MixLevels>("SoundButton").audioMixer.GetFloat("sfx", out sfx);
        Assert.Equal(0f, music);
        Assert.Equal(-10f, sfx);
        Assert.Equal("SoundOn", Get<Image>("SoundButton").sprite.name);
        Program.Start();
        Assert.Equal(-10f, Get<AllProperties>("Temp").getSfxSoundsValue());
    }

    [Fact]
    public void UpgradeIsBoughtForScoreSelectedAndKept()
    {
        // With 60 points, Bar2 at 50 can be bought and Bar3 cannot.
        Run("click Temp setScore 60; click Canvas OpenPanel Upgrades");
        Assert.True(Active("Bar1Selected"));
        Assert.Equal("50", Text("Bar2Cost"));
        Assert.True(Get<Button>("Bar2Buy").interactable);
        Assert.False(Get<Button>("Bar3Buy").interactable);
        Run("click Upgrades onClickBuyButton Bar2; click Upgrades onClickSelectButton Bar2");
        // 60 − 50 leaves a score of 10. After the restart, Bar2 is still selected and the owned
        // Bar1 offers Select rather than Buy.
        Assert.Equal("Score: 10", Text("Score"));
        Program.Start();
        Run("click Canvas OpenPanel Upgrades");
        Assert.True(Active("Bar2Selected"));
        Assert.True(Active("Bar1Select"));
        Assert.True(Active("Bar3Buy"));
    }

    [Fact]
    public void UpgradeTooDearIsNotBought()
    {
        // Buying Bar3 with 60 points changes neither the score nor its Buy button.
        Run("click Temp setScore 60; click Canvas OpenPanel Upgrades; click Upgrades onClickBuyButton Bar3");
        Assert.Equal(60, PlayerPrefs.GetInt("Score"));
        Assert.True(Active("Bar3Buy"));
    }

    [Fact]
    public void ExtraLivesCostMoreEachAndATooDearOneIsUndone()
    {
        Run("click Temp setScore 100; click Canvas OpenPanel ExtraLifes");
        // Each life costs 30 × (lives after the purchase − 3): from 3 lives the next costs 30,
        // then 60.
        Assert.Equal("30", Text("NextLifeCost"));
        Run("click ExtraLifes AddLife");
        Assert.Equal("60", Text("NextLifeCost"));
        // Two lives cost 30 + 60 = 90, which leaves 10 of the 100. The third, at 90, is more than
        // that, so it is undone and the count stays 2.
        Run("click ExtraLifes AddLife; click ExtraLifes AddLife");
        Assert.Equal("2", Text("ExtraLifesCount"));
        Assert.Equal("90", Text("ExtraLifesCost"));
        Run("click ExtraLifes Submit");
        Assert.False(Active("ExtraLifes"));
        // Submitting adds the two lives to 3 and subtracts 90 from 100.
        Assert.Equal("Lifes: 5", Text("Lifes"));
        Assert.Equal("Score: 10", Text("Score"));
        Assert.Equal(5, PlayerPrefs.GetInt("lifes"));
        Run("click Temp setLifes 10; click Canvas OpenPanel ExtraLifes");
        // At 10 lives the next costs 30 × (11 − 3) = 240.
        Assert.Equal("240", Text("NextLifeCost"));
    }

    [Fact]
    public void ExtraLivesStopAtTwentyAndSubtractRefundsTheLast()
    {
        Run("click Temp setScore 5000; click Temp setLifes 18; click Canvas OpenPanel ExtraLifes");
        // From 18 lives, the 19th and 20th cost 480 + 510 = 990, and a third is refused at 20.
        Run("click ExtraLifes AddLife; click ExtraLifes AddLife; click ExtraLifes AddLife");
        Assert.Equal("2", Text("ExtraLifesCount"));
        Assert.Equal("990", Text("ExtraLifesCost"));
        Run("click ExtraLifes SubtractLife");
        // Removing the last life takes its 510 off, leaving 480.
        Assert.Equal("480", Text("ExtraLifesCost"));
    }

    [Fact]
    public void ShareStartsAnAndroidChooserAndRateOpensTheStore()
    {
        Run("click Share OnAndroidTextSharingClick; frames 1; click Share RateUs");
        Assert.Equal(1, Count("Android call com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser)"));
        Assert.Equal(1, Count("putExtra(android.content.Intent.EXTRA_TEXT, http://play.google.com/store/apps/details?id="));
        Assert.Equal(1, Count("Application.OpenURL market://details?id="));
    }

    [Fact]
    public void ScreenshotIsSavedAtTheEndOfTheFrame()
    {
        string[] before = Directory.GetFiles(".", "*.png");
        Run("click ScreenShot ScreenShot; frames 1");
        // Only files that did not exist before the frame count, and the single new one is deleted
        // afterwards.
        string[] shots = Directory.GetFiles(".", "*.png").Except(before).ToArray();
        Assert.Single(shots);
        File.Delete(shots[0]);
    }

    [Fact]
    public void StartAppIsSetUpWithInterstitialBannerAndRewardedListener()
    {
        Run("frames 1");
        // Count matches this as one block of consecutive output lines, so the calls must come in
        // exactly this order within the first frame.
        Assert.Equal(1, Count("StartApp: init\nStartApp: loadAd\nStartApp: removeBanner\nStartApp: addBanner AUTOMATIC BOTTOM\nStartApp: setVideoListener\nStartApp: loadAd REWARDED_VIDEO"));
    }
}
