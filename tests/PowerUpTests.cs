/*
 * Power-ups: the drop from a broken brick, the catch, and what each does to the paddle and the balls.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests : GameTest
{
    public PowerUpTests()
    {
        // Each test starts with stage 1 loaded and the ball already in flight.
        Level();
        Launch();
    }

    /// <summary>
    /// The paddle's x scale is its width: 1 normally, 1.3 big and 0.7 small.
    /// </summary>
    static float BarWidth() { return Obj("Player").transform.localScale.x; }

    [Fact]
    public void BrokenBrickDropsAFallingPowerUpThatThePaddleCatches()
    {
        Run("collide Boll BrickBigBar; frames 10");
        // Comparing the formatted text rather than raw floats avoids exact float equality after
        // the power-up has fallen for 10 frames.
        Assert.Equal(new Vector3(-1, 1.7f, 0).ToString(), Position("PowerUpBigBar").ToString());
        Run("trigger PowerUpBigBar Player; frames 1");
        Assert.False(Active("PowerUpBigBar"));
        Assert.Equal(1.3f, BarWidth());
    }

    [Fact]
    public void NothingDropsWhenPowerUpsAreOffAndTheFirstSetFlagWins()
    {
        // With drops switched off, breaking a brick releases no power-up.
        Get<LevelArrangement>("BrickController").powerUpActivate = false;
        Run("collide Boll BrickSmallBar");
        Assert.False(Active("PowerUpSmallBar"));
        Get<LevelArrangement>("BrickController").powerUpActivate = true;
        Run("collide Boll BrickBigBar");
        // With both size flags set on one power-up, the big bar still applies.
        Get<PowerUpMovement>("PowerUpBigBar").barPowerUps.isSmallBar = true;
        Run("trigger PowerUpBigBar Player; frames 1");
        Assert.Equal(1.3f, BarWidth());
    }

    [Fact]
    public void PaddleGrowsShootsAndMovesInvertedForATime()
    {
        Run("click Temp setBigBarLifeTime 1; click Temp setBarInverseMovementLifeTime 1; touch 656 100; frames 1; release");
        PickUp("BigBar");
        PickUp("InverseMovement");
        PickUp("BarShoot");
        // All three effects apply together, and one bar bullet is fired at once.
        Assert.Equal(1.3f, BarWidth());
        Assert.Equal(1, Live("BarBullet"));
        Assert.Equal(new Vector3(1.6f, -3.8f, 0).ToString(), Position("BarBullet").ToString());
        Run("touch 600 100; frames 1");
        // While inverted, the touch at 600 gives the mirror of its usual 1.5625.
        Assert.Equal(-1.5625f, Position("Player").x, 3);
        Run("frames 80");
        // After 80 frames the one-second lifetimes are over: the width and the touch mapping are
        // back to normal, and bar bullets have grown to 16.
        Assert.Equal(1f, BarWidth());
        Assert.Equal(1.5625f, Position("Player").x, 3);
        Assert.Equal(16, Live("BarBullet"));
        // Losing the ball ends the big bar and the inversion even right after they were activated.
        Run("click Player ActivateBigBar; click Player ActivateBarInverse; frames 1; trigger Boll DeadZone; frames 2");
        Assert.Equal(1f, BarWidth());
        Assert.Equal(1, Get<PlayerMovement>("Player").inverseVariable);
    }

    [Fact]
    public void SecondBarSizeRestartsTheTimer()
    {
        Run("click Temp setBigBarLifeTime 1; click Temp setSmallBarLifeTime 1");
        PickUp("BigBar");
        // 30 frames after BigBar, the SmallBar pickup replaces it.
        Run("frames 30");
        PickUp("SmallBar");
        Assert.Equal(0.7f, BarWidth());
        Run("frames 30");
        // The small bar still holds 60 frames after the first pickup, so the second pickup
        // restarted the timer; 55 frames after it, the width is back to 1.
        Assert.Equal(0.7f, BarWidth());
        Run("frames 25");
        Assert.Equal(1f, BarWidth());
    }

    [Fact]
    public void BallGrowsSpeedsUpAndTurnsBombForATime()
    {
        Run("click Temp setBigBollLifeTime 1; click Temp setBollSpeedUpLifeTime 1; click Temp setBombBollLifeTime 1");
        PickUp("BigBoll");
        PickUp("SpeedUp");
        PickUp("BombBoll");
        Run("frames 1");
        // The bomb ball replaces the normal one, with the big ball's scale and the sped-up speed
        // of 5.
        Assert.False(Active("Boll"));
        Assert.Equal(0.5f, Obj("BombBoll").transform.localScale.x);
        Assert.Equal(5f, Velocity("BombBoll").magnitude, 1);
        Run("frames 55");
        Assert.False(Active("BombBoll"));
        // 55 frames later all three effects have ended, and the normal ball returns at scale 0.37
        // and speed 4.
        Assert.Equal(0.37f, Obj("Boll").transform.localScale.x);
        Assert.Equal(4f, Velocity("Boll").magnitude, 1);
    }

    [Fact]
    public void BombBallAlsoBreaksBricksInRangeAndPasserBallBreaksThroughTriggers()
    {
        PickUp("BombBoll");
        Run("frames 1; collide BombBoll BrickSmallBoll");
        Assert.False(Active("BrickPasserBoll"));
        Assert.True(Active("BrickSpeedDown"));
        // 30 is three bricks at 10: BombBoll's own brick, SmallBoll and PasserBoll, which lies in
        // the blast range; SpeedDown lies outside it.
        Assert.Equal(30, PlayerPrefs.GetInt("Score"));
        // A bomb ball entering a trigger breaks nothing, whereas the passer ball breaks the brick
        // it passes through and plays its sound.
        Run("trigger BombBoll BrickBigBar");
        Assert.True(Active("BrickBigBar"));
        Run("trigger PowerUpPasserBoll Player; frames 1; trigger PasserBoll BrickBigBar");
        Assert.False(Active("BrickBigBar"));
        Assert.True(Get<AudioSource>("PasserBoll").isPlaying);
    }

    [Fact]
    public void ThreeBallsThenInfiniteBallsBounceUntilTheDeadBall()
    {
        PickUp("ThreeBolls");
        Assert.Equal(3, Live("Boll"));
        PickUp("InfinteBoll");
        Get<Rigidbody2D>("Boll").velocity = new Vector2(0, -4);
        // With infinite balls, a ball falling into the dead zone bounces back upward instead of
        // being lost.
        Run("trigger Boll DeadZone");
        Assert.Equal(3, Live("Boll"));
        Assert.True(Velocity("Boll").y > 0);
        // DeadBoll costs a life as if all balls were lost, and the next frame leaves a single
        // ball.
        PickUp("DeadBoll");
        Assert.False(Active("Player"));
        Run("frames 1");
        Assert.Equal(1, Live("Boll"));
        Assert.Equal("Lifes: 1", Text("Lifes"));
        Launch();
        Run("trigger Boll DeadZone; frames 1");
        Assert.Equal("Lifes: 0", Text("Lifes"));
    }

    [Fact]
    public void BulletsRiseBreakTheBrickTheyHitAndGoBackToThePoolWhichOnlyTheBallsGrow()
    {
        PickUp("BollShoot");
        Run("frames 100");
        // After 100 frames, 18 ball bullets are live at once.
        Assert.Equal(18, Live("BollBullet"));
        GameObject bollBullet = Obj("BollBullet");
        Run("collide BollBullet BrickBigBar");
        Assert.False(bollBullet.activeSelf);
        Assert.False(Active("BrickBigBar"));
        PickUp("BarShoot");
        Run("frames 5");
        // Bar bullets rise 0.02 × 6 = 0.12 per frame, so after 5 frames they are 0.6 above the
        // start height of −3.8.
        Assert.Equal(-3.8f + 5 * 0.02f * 6, Position("BarBullet").y, 3);
        Run("frames 100; click Player ActivateBarShoot; frames 100");
        // Reactivating shooting still gives 16 live bar bullets, so this pool does not grow.
        Assert.Equal(16, Live("BarBullet"));
        GameObject barBullet = Obj("BarBullet");
        Run("collide BarBullet BrickOneUp");
        Assert.False(barBullet.activeSelf);
        Assert.False(Active("BrickOneUp"));
        Assert.True(Active("PowerUpOneUp"));
        // 40 is four bricks at 10: BollShoot, BarShoot, BigBar and OneUp.
        Assert.Equal(40, PlayerPrefs.GetInt("Score"));
        Run("click Player ActivateBarShoot; frames 1");
        // The bullet that hit is reused from the pool on the next shot.
        Assert.True(barBullet.activeSelf);
    }

    [Fact]
    public void OneUpAddsALifeAndSizeAndSpeedPickupsRestartTheirTimers()
    {
        Run("click Temp setBigBollLifeTime 1; click Temp setSmallBollLifeTime 1; click Temp setBollSpeedDownLifeTime 1");
        PickUp("OneUp");
        // OneUp raises the lives from 2 to 3.
        Assert.Equal("Lifes: 3", Text("Lifes"));
        PickUp("BigBoll");
        PickUp("SpeedUp");
        Run("frames 30");
        PickUp("SmallBoll");
        PickUp("SpeedDown");
        // The second size and speed pickups restarted their timers, so 60 frames after the first
        // pair the small, slow ball still holds; 55 frames after them, both are back to 0.37 and
        // 4.
        Run("frames 30");
        Assert.Equal(0.25f, Obj("Boll").transform.localScale.x);
        Assert.Equal(3f, Velocity("Boll").magnitude, 1);
        Run("frames 25");
        Assert.Equal(0.37f, Obj("Boll").transform.localScale.x);
        Assert.Equal(4f, Velocity("Boll").magnitude, 1);
    }
}
