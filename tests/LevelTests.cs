/*
 * A level's jobs: ads, HUD, paddle, the ball's life, bricks, the pool, teleporters, sounds, moving
 * obstacles and the screen fit.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts after GameTest's constructor, so PlayerPrefs are empty, the screen is 800 by
/// 1280 and the menu has been started once.
/// </summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// Uses the month:day:year pattern the tests write into the ad time keys, so storing it marks a
    /// saved count as belonging to today.
    /// </summary>
    static readonly string today = DateTime.Now.ToString("MM:dd:yyyy");

    /// <summary>
    /// The single frame after the dead-zone trigger lets whatever the game does on its next update
    /// settle before the test asserts.
    /// </summary>
    static void LoseBall() { Run("trigger Boll DeadZone; frames 1"); }

    [Fact]
    public void CompletedLevelShowsOneInterstitialThenUnityAdsEveryThirdElseStartApp()
    {
        Level();
        ClearBricks();
        Run("frames 2");
        // Clearing stage 1 triggers exactly one interstitial, and it goes through Unity Ads.
        Assert.Equal(1, Count("Unity Ads: show"));
        // Three more interstitials make four in total; only one of them reaches Unity Ads, so the
        // counts read 2 and 2 and OrdinaryAdsCount reaches 4.
        Run("click Ads showAd; click Ads showAd; click Ads showAd");
        Assert.Equal(2, Count("Unity Ads: show"));
        Assert.Equal(2, Count("StartApp: showAd"));
        Assert.Equal(4, PlayerPrefs.GetInt("OrdinaryAdsCount"));
    }

    [Fact]
    public void InterstitialPastThirtyADayIsStartAppAndANewDayCountsAgain()
    {
        // Marking today with a count of 30 puts the player at the daily cap, so the next
        // interstitial goes to StartApp and the count rises to 31.
        PlayerPrefs.SetString("OrdinaryAddsTime", today);
        PlayerPrefs.SetInt("OrdinaryAdsCount", 30);
        Level();
        Run("click Ads showAd");
        Assert.Equal(0, Count("Unity Ads: show"));
        Assert.Equal(31, PlayerPrefs.GetInt("OrdinaryAdsCount"));
        // Storing a past day and restarting makes the count start over, so the next ad is counted
        // as 1. Count reads all output since the test began, so the final 1 also proves no Unity
        // Ads show happened before the reset.
        PlayerPrefs.SetString("OrdinaryAddsTime", "01:01:2000");
        Program.Start();
        Level();
        Run("click Ads showAd");
        Assert.Equal(1, Count("Unity Ads: show"));
        Assert.Equal(1, PlayerPrefs.GetInt("OrdinaryAdsCount"));
    }

    [Fact]
    public void RewardedAdAfterGameOverGivesALifeAndResumes()
    {
        Level();
        // Three losses use up the lives the level starts with and bring up GameOver.
        LoseBall();
        LoseBall();
        LoseBall();
        Assert.True(Active("GameOver"));
        // The rewarded ad hides GameOver and brings the paddle back. The kinematic ball shows it
        // is waiting on the paddle again, and the day's rewarded count becomes 1.
        Run("click Ads showRewaredAd; frames 1");
        Assert.False(Active("GameOver"));
        Assert.True(Active("Player"));
        Assert.True(Get<Rigidbody2D>("Boll").isKinematic);
        Assert.Equal(1, PlayerPrefs.GetInt("RewardedAddsCount"));
    }

    [Fact]
    public void RewardedAdPastFiveADayOnlyToasts()
    {
        PlayerPrefs.SetString("RewardedAddsTime", today);
        PlayerPrefs.SetInt("RewardedAddsCount", 5);
        Level();
        // At five rewarded ads today, the click only shows the limit toast: Unity Ads is never
        // called and the lives text does not change.
        Run("click Ads showRewaredAd");
        Assert.Equal(1, Count("Toast: Daily Limit is Finished"));
        Assert.Equal(0, Count("Unity Ads: show"));
        Assert.Equal("Lifes: 2", Text("Lifes"));
    }

    [Fact]
    public void HudShowsScoreWaveAndLivesAndTheHighScoreOnlyRises()
    {
        PlayerPrefs.SetInt("HighScore", 50);
        // Stage3 loads as wave 3, and one broken brick scores 10, which is written to PlayerPrefs
        // "Score" at once.
        Run("click Menu LoadLevel Stage3; frames 6; collide Boll BrickBigBar");
        Assert.Equal("Wave 3", Text("Wave"));
        Assert.Equal("Score: 10", Text("Score"));
        Assert.Equal("Lifes: 2", Text("Lifes"));
        Assert.Equal(10, PlayerPrefs.GetInt("Score"));
        LoseBall();
        LoseBall();
        LoseBall();
        Assert.True(Active("GameOver"));
        // The stored high score of 50 is above the final score of 10, so game over leaves it
        // unchanged.
        Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void LivesAreAtLeastThreeOnLoad()
    {
        // A stored value of 1 is raised to 3 both in the text and in PlayerPrefs when the menu
        // starts again.
        PlayerPrefs.SetInt("lifes", 1);
        Program.Start();
        Run("frames 1");
        Assert.Equal("Lifes: 3", Text("Lifes"));
        Assert.Equal(3, PlayerPrefs.GetInt("lifes"));
    }

    [Fact]
    public void PaddleFollowsTheTouchInsideTheCameraUnlessPaused()
    {
        Level();
        // Touch x maps linearly onto the paddle's x. 600 gives 1.5625 and 800 gives 3.125, so each
        // pixel is 0.0078125 units and pixel 400 lies at x 0.
        Run("touch 600 100; frames 1");
        Assert.Equal(1.5625f, Position("Player").x, 3);
        Run("touch 800 100; frames 1");
        Assert.Equal(3.125f, Position("Player").x, 3);
        // Once GameOver is active, the touch at 400 no longer moves the paddle.
        Run("click Canvas ActiveGameOver; touch 400 100; frames 1");
        Assert.Equal(3.125f, Position("Player").x, 3);
        Run("click Player DestroyPlayer");
        Assert.False(Active("Player"));
        Assert.True(Active("Explosion"));
    }

    [Fact]
    public void BallWaitsOnThePaddleLaunchesOnDoubleTapAndRespawnsAtStartSpeed()
    {
        Level();
        Assert.Equal(-3.65f, Position("Boll").y, 3);
        Assert.True(Active("DoubleTap"));
        // Before launch the ball follows a single touch: at 800 it sits at x 2.625.
        Run("touch 800 100; frames 1");
        Assert.Equal(2.625f, Position("Boll").x, 3);
        // The last argument 2 makes this a double tap, which hides the hint and launches the ball
        // straight up at 4.
        Run("touch 800 100 2; frames 1; release");
        Assert.False(Active("DoubleTap"));
        Assert.Equal(4f, Velocity("Boll").y, 2);
        Run("frames 100");
        // After 100 frames the ball is faster than its launch speed of 4, so speed grows in
        // flight.
        Assert.True(Velocity("Boll").y > 4.03f);
        PickUp("SpeedUp");
        LoseBall();
        Assert.Equal("Lifes: 1", Text("Lifes"));
        Assert.True(Active("Player"));
        Launch();
        // After a SpeedUp pickup and a lost ball, the relaunch is back at 4, so neither the gain
        // nor the power-up carries over into the next ball.
        Assert.Equal(4f, Velocity("Boll").y, 2);
        Run("frames 500");
        Assert.Equal(4.2f, Get<BollController>("BollController").bollSpeed, 2);
    }

    [Fact]
    public void LosingTheLastLifeIsGameOverWithTheHighScore()
    {
        Level();
        // Scores 10 against a high score of 0 left by the cleared PlayerPrefs, so game over stores
        // 10.
        Run("collide Boll BrickBigBar");
        LoseBall();
        LoseBall();
        Assert.False(Active("GameOver"));
        LoseBall();
        Assert.True(Active("GameOver"));
        Assert.False(Active("Player"));
        Assert.False(Active("Boll"));
        Assert.Equal(10, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void HitBrickBreaksForScore()
    {
        Level();
        Launch();
        Run("collide Boll BrickBigBar");
        Assert.False(Active("BrickBigBar"));
        Assert.Equal(10, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void PoolFillsHandsOutKeepsItsMinimumAndTakesBack()
    {
        Level();
        AdvPoolingSystem pool = Get<AdvPoolingSystem>("Polling");
        // Pooled counts only inactive children, so after loading, 3 of the 4 pooled balls wait
        // while one is in play.
        Assert.Equal(3, Pooled("Boll"));
        Assert.Equal(4, pool.poolingItems[0].amount);
        Run("trigger Boll DeadZone");
        // The lost ball goes back to the pool at once, making 4 idle; the frame then hands one out
        // again.
        Assert.Equal(4, Pooled("Boll"));
        Run("frames 1");
        Assert.Equal(3, Pooled("Boll"));
        Assert.Equal(1, Pooled("PowerUpBigBar"));
        Run("collide Boll BrickBigBar");
        // The brick's power-up is taken from the pool, leaving none idle.
        Assert.Equal(0, Pooled("PowerUpBigBar"));
    }

    static int Pooled(string name)
    {
        int count = 0;
        // Walks only the direct children of the pool object.
        foreach (Transform t in Obj("Polling").transform) if (t.name == name && !t.gameObject.activeSelf) count++;
        return count;
    }

    [Fact]
    public void TeleporterMovesEveryOtherEntryKeepingOffsetAndFlipsWhenInverse()
    {
        Level();
        Launch();
        Vector3 start = Position("Boll");
        Run("trigger Boll TeleporterA");
        // TeleporterA moves the ball 5 to the right, keeps its height and leaves it moving up.
        Assert.Equal(start.x + 5, Position("Boll").x, 3);
        Assert.Equal(start.y, Position("Boll").y, 3);
        Assert.True(Velocity("Boll").y > 0);
        // The first entry into TeleporterB does nothing, and the second moves the ball back to the
        // start x and turns its vertical velocity downward.
        Run("trigger Boll TeleporterB");
        Assert.Equal(start.x + 5, Position("Boll").x, 3);
        Run("trigger Boll TeleporterB");
        Assert.Equal(start.x, Position("Boll").x, 3);
        Assert.True(Velocity("Boll").y < 0);
    }

    [Fact]
    public void BallSoundsOnCollisionButNotOnAnOrdinaryTrigger()
    {
        Level();
        Run("trigger Boll TeleporterA");
        // Entering an ordinary trigger plays no sound; a collision does, and the dead zone stops
        // it.
        Assert.False(Get<AudioSource>("Boll").isPlaying);
        Run("collide Boll BrickBigBar");
        AudioSource sound = Get<AudioSource>("Boll");
        Assert.True(sound.isPlaying);
        Run("trigger Boll DeadZone");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void ObstaclesMoveByTheirPatterns()
    {
        Level();
        Quaternion spin = Obj("Spinning").transform.rotation;
        Vector3 push = Position("HorizontalPattern");
        Run("frames 10");
        // For a rotation purely about z, 2·atan2(z, w) in degrees is the z angle, so Spinning
        // turns by −1 degree over 10 frames.
        Assert.Equal(-1f, 2 * Math.Atan2(Obj("Spinning").transform.rotation.z, Obj("Spinning").transform.rotation.w) * 180 / Math.PI
            - 2 * Math.Atan2(spin.z, spin.w) * 180 / Math.PI, 3);
        Vector3 sin = Position("SinCurve");
        // These curves are functions of Time.time: SinCurve y = 0.8 + sin t, CosCurve x = cos t,
        // and NewPattern2 y = −1 + |sin t|.
        Assert.Equal(0.8f + Mathf.Sin(Time.time), sin.y, 3);
        Assert.Equal(Mathf.Cos(Time.time), Position("CosCurve").x, 3);
        Assert.Equal(-1 + Math.Abs(Mathf.Sin(Time.time)), Position("NewPattern2").y, 3);
        // NewPattern's x follows the angle as it was one step of 0.01 earlier, on a circle of
        // radius 4 centred at x −1.5.
        float angle = Get<NewPattern>("NewPattern").angle - 0.01f;
        Assert.Equal(-1.5f + 4 * Mathf.Cos(angle), Position("NewPattern").x, 3);
        Assert.Equal(push.x - 0.1f, Position("HorizontalPattern").x, 3);
        Run("frames 1");
        // One frame later Tracking has taken the height SinCurve had on the frame before.
        Assert.Equal(sin.y, Position("Tracking").y, 3);
        Rigidbody body = Get<Rigidbody>("HorizontalRotation");
        Assert.False(body.useGravity);
        // With position frozen and x and y rotation frozen, HorizontalRotation can only spin about
        // z, at −7.
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, body.constraints);
        Assert.Equal(-7f, body.angularVelocity.z);
        Run("show Spinning; show HorizontalRotation");
        Assert.Equal(1, Count("Spinning pos=(-1.5, 0.8, 0) rot=-1.3 "));
        Assert.Equal(1, Count("HorizontalRotation pos=(1, -0.5, 0) rot=-104.3 "));
    }

    [Fact]
    public void BackgroundIsStretchedToTheScreen()
    {
        // 0.9 equals the ratio of the two aspect ratios: (1080/1920) / (800/1280) = 0.5625 /
        // 0.625.
        Run("screen 1080 1920");
        Level();
        Assert.Equal(0.9f, Obj("Background").transform.localScale.x, 3);
    }
}
