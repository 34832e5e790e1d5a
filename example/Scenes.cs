/*
 * The scenes the scripts expect, built in code as a Unity scene would hold them: objects, tags,
 * components and their inspector values. Prefabs are kept out of the scene.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The PowerUpMovement flags: one pooled power-up for each, named PowerUp and the flag, and
    /// one brick dropping it, named Brick and the flag.</summary>
    public static readonly string[] PowerUps = { "BarShoot", "BigBar", "InverseMovement", "SmallBar", "BombBoll", "PasserBoll",
        "BigBoll", "BollShoot", "DeadBoll", "InfinteBoll", "SmallBoll", "SpeedDown", "SpeedUp", "ThreeBolls", "OneUp" };

    /// <summary>
    /// Every scene gets a camera, the Temp object and a Canvas with a WindowPanelManager, and the
    /// name then picks the rest. FirstOrDefault returns 0 when no name matches: "Level_1_4" gives
    /// stage 4, while "Level_1_10" gives 0 and only logs.
    /// </summary>
    public static void Build(string name)
    {
        GameObject camera = Obj("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // The scripts find this object by its tag "Temp" for shared settings, score and HUD texts.
        Temp();
        GameObject canvas = Obj("Canvas", "Canvas");
        WindowPanelManager panels = canvas.AddComponent<WindowPanelManager>();
        int stage = Enumerable.Range(1, 9).FirstOrDefault(s => name == "Level_1_" + s);
        if (name == "MainMenu") MainMenu(panels);
        else if (stage > 0) Level(canvas, 1, stage);
        else Debug.Log("Scene '" + name + "' is not in the build");
    }

    /// <summary>
    /// x and y set the world position at z 0. The tag is set at creation, because scripts look
    /// objects up by tag.
    /// </summary>
    static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = new Vector3(x, y);
        if (parent) g.transform.parent = parent.transform;
        return g;
    }

    static Text Text(string name, GameObject parent)
    {
        return Obj(name, parent: parent).AddComponent<Text>();
    }

    /// <summary>A menu panel, closed until WindowPanelManager opens it.</summary>
    static GameObject Panel(string name)
    {
        // Each panel has the Animator that WindowPanelManager.OpenPanel takes, and starts
        // inactive.
        GameObject g = Obj(name);
        g.AddComponent<Animator>();
        g.SetActive(false);
        return g;
    }

    static void Temp()
    {
        GameObject temp = Obj("Temp", "Temp");
        temp.AddComponent<AllProperties>();
        temp.AddComponent<MissionLevelProperties>();
        ScoreLevelSetting hud = temp.AddComponent<ScoreLevelSetting>();
        hud.scoreText = Text("Score", temp);
        hud.levelText = Text("Wave", temp);
        hud.lifesText = Text("Lifes", temp);
        UpgradesSelection upgrades = temp.AddComponent<UpgradesSelection>();
        // One upgrade item, "Bar", with three levels costing 0, 50 and 100. These match the three
        // Bar entries built in MainMenu, whose index runs 0 to 2.
        upgrades.itemList = new List<UpgradesSelection.ItemsList> { new UpgradesSelection.ItemsList {
            itemName = "Bar",
            itemCharList = new[] { 0, 50, 100 }.Select(cost => new UpgradesSelection.ItemsList.ItemChar { cost = cost }).ToList() } };
        temp.AddComponent<StartAppAds>();
    }

    static void MainMenu(WindowPanelManager panels)
    {
        AllMethods methods = Obj("Menu").AddComponent<AllMethods>();
        methods.loadingPanel = Panel("LoadingPanel");
        methods.loadingBar = Obj("LoadingBar", parent: methods.loadingPanel).AddComponent<Slider>();

        GameObject missions = Obj("Missions");
        missions.AddComponent<Animator>();
        GameObject mission = Obj("Mission1", parent: missions);
        StagesArrangement stages = mission.AddComponent<StagesArrangement>();
        stages.stageList = new List<GameObject>();
        // Nine stages, each with a Button and children StageNOpen and StageNLocked. stageList
        // keeps them in order, so stage s sits at list index s - 1.
        for (int s = 1; s <= 9; s++)
        {
            GameObject stage = Obj("Stage" + s, parent: mission);
            UnLockStage unLock = stage.AddComponent<UnLockStage>();
            unLock.missionIndex = 1;
            unLock.stageIndex = s;
            stage.AddComponent<Button>();
            Obj("Stage" + s + "Open", parent: stage);
            Obj("Stage" + s + "Locked", parent: stage);
            stages.stageList.Add(stage);
        }
        // The mission list holds only mission 1, matching missionIndex 1 on every stage.
        missions.AddComponent<MissionArragement>().missionsList = new List<GameObject> { mission };

        GameObject extraLifes = Panel("ExtraLifes");
        ExtraLifes lifeShop = extraLifes.AddComponent<ExtraLifes>();
        lifeShop.extraLifesText = Text("ExtraLifesCount", extraLifes);
        lifeShop.extraScoreText = Text("ExtraLifesCost", extraLifes);
        lifeShop.nextLifeScoreText = Text("NextLifeCost", extraLifes);
        // The life shop is handed the Canvas's WindowPanelManager, so it works with the same
        // one-open-panel state.
        lifeShop.windowPanelManger = panels;

        GameObject upgrades = Panel("Upgrades");
        List<GameObject> items = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            // Bar1 to Bar3, each with Buy (a Button with a Cost text), Select (a Button) and
            // Selected children.
            GameObject item = Obj("Bar" + (i + 1), parent: upgrades);
            UpgradeProperties properties = item.AddComponent<UpgradeProperties>();
            properties.itemName = "Bar";
            properties.index = i;
            GameObject buy = Obj(item.name + "Buy", parent: item);
            buy.AddComponent<Button>();
            Text(item.name + "Cost", buy);
            Obj(item.name + "Select", parent: item).AddComponent<Button>();
            Obj(item.name + "Selected", parent: item);
            items.Add(item);
        }
        upgrades.AddComponent<UpGradeArrangment>().buttonParentList = items;

        GameObject sound = Obj("SoundButton");
        sound.AddComponent<Image>();
        MixLevels mixLevels = sound.AddComponent<MixLevels>();
        // The sprites and mixer are named so that Show prints them by name, as SoundOn or
        // SoundOff.
        mixLevels.soundOnImage = new Sprite { name = "SoundOn" };
        mixLevels.soundOfImage = new Sprite { name = "SoundOff" };
        mixLevels.audioMixer = new AudioMixer { name = "Mixer" };

        Obj("Share").AddComponent<ShareAndRate>();
        Obj("ScreenShot").AddComponent<AndroidScreenShoots>();
        Obj("BackPlugin").AddComponent<StartAppBackPlugin>();
    }

    static GameObject Prefab(string name, string tag)
    {
        // The object is built in the scene, then passed through Engine.MakePrefab, and what that
        // returns is used as the prefab.
        return Engine.MakePrefab(Obj(name, tag));
    }

    static GameObject Bullet(string name)
    {
        GameObject bullet = Prefab(name, "Bullet");
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Properties>();
        bullet.AddComponent<BulletMovement>();
        return bullet;
    }

    static GameObject Boll(string name, GameObject bullet)
    {
        GameObject boll = Prefab(name, "Boll");
        boll.transform.localScale = new Vector3(0.37f, 0.37f, 1);
        boll.AddComponent<Rigidbody2D>();
        boll.AddComponent<Properties>();
        boll.AddComponent<AudioSource>();
        // Only the prefab named "PasserBoll" is marked as a passer. The bullet prefab is what
        // ActivateBollShoot fires.
        boll.AddComponent<AudioPlay>().isPasser = name == "PasserBoll";
        boll.AddComponent<BollMovement>().bollBulletPreFab = bullet;
        return boll;
    }

    static GameObject PowerUp(string flag)
    {
        GameObject powerUp = Prefab("PowerUp" + flag, "PowerUp");
        PowerUpMovement movement = powerUp.AddComponent<PowerUpMovement>();
        movement.barPowerUps = new PowerUpMovement.BarChange();
        movement.bollTypePowerUps = new PowerUpMovement.BollTypes();
        movement.bollPowerUps = new PowerUpMovement.BollChange();
        movement.others = new PowerUpMovement.Others();
        // Each flag is a public bool field named "is" plus the flag in one of the four groups.
        // Reflection sets it in whichever group declares it: "SpeedUp" sets isSpeedUp. A flag no
        // group declares leaves every field false.
        foreach (object group in new object[] { movement.barPowerUps, movement.bollTypePowerUps, movement.bollPowerUps, movement.others })
        {
            FieldInfo field = group.GetType().GetField("is" + flag);
            if (field != null) field.SetValue(group, true);
        }
        return powerUp;
    }

    static AdvPoolingSystem.PoolingItems Item(GameObject prefab, int amount, bool poolExpand)
    {
        return new AdvPoolingSystem.PoolingItems { prefab = prefab, amount = amount, poolExpand = poolExpand };
    }

    static void Level(GameObject canvas, int mission, int stage)
    {
        UiController ui = canvas.AddComponent<UiController>();
        ui.gameOverPanel = Obj("GameOver", parent: canvas);
        // The game-over panel starts hidden; UiController.ActiveGameOver shows it.
        ui.gameOverPanel.SetActive(false);

        GameObject barBullet = Bullet("BarBullet");
        GameObject bollBullet = Bullet("BollBullet");
        // BollMovement indexes this list by (int)CurrentbollType, so this order decides which
        // prefab each ball type spawns.
        List<GameObject> bolls = new[] { "Boll", "BombBoll", "PasserBoll" }.Select(name => Boll(name, bollBullet)).ToList();
        // Keyed by flag, so each brick below gets its own power-up. A repeated flag would make
        // ToDictionary throw.
        Dictionary<string, GameObject> powerUps = PowerUps.ToDictionary(flag => flag, PowerUp);
        AdvPoolingSystem pool = Obj("Polling", "Polling").AddComponent<AdvPoolingSystem>();
        // Pool order: the three balls with 3 each, the fifteen power-ups with 1 each, then 16 bar
        // bullets that may not grow and 5 ball bullets that may.
        pool.poolingItems = bolls.Select(boll => Item(boll, 3, true)).Concat(powerUps.Values.Select(p => Item(p, 1, true)))
            .Concat(new[] { Item(barBullet, 16, false), Item(bollBullet, 5, true) }).ToArray();
        // Entry 0 is the plain Boll, so only that ball keeps at least three in the pool.
        pool.poolingItems[0].isMinMaintained = true;
        pool.poolingItems[0].minAmount = 3;

        GameObject player = Obj("Player", "Player", y: -4);
        player.transform.localScale = new Vector3(1, 0.3f, 1);
        player.AddComponent<PlayerMovement>().explosion = Prefab("Explosion", "Untagged");
        PlayerPowerUpsController guns = player.AddComponent<PlayerPowerUpsController>();
        guns.barBulletPreFab = barBullet;
        // Gun positions are world coordinates, 0.2 above the player's y of -4 and 0.4 to each
        // side.
        guns.bulletPos = new List<GameObject> { Obj("GunLeft", parent: player, x: -0.4f, y: -3.8f), Obj("GunRight", parent: player, x: 0.4f, y: -3.8f) };

        BollController bollController = Obj("BollController", "BollController").AddComponent<BollController>();
        bollController.doubleTapPanel = Obj("DoubleTap", parent: canvas);
        bollController.bollTypes = bolls;

        LevelArrangement bricks = Obj("BrickController", "BrickController").AddComponent<LevelArrangement>();
        bricks.powerUpActivate = true;
        bricks.missionIndex = mission;
        bricks.stageIndex = stage;
        bricks.playAds = Obj("Ads").AddComponent<PlayAds>();
        // Fifteen bricks, five to a row. x = -2 + i % 5 runs -2 to 2, and integer i / 5 puts rows
        // at y 2, 2.4 and 2.8. For i = 7 (BollShoot), x = 0 and y = 2.4.
        for (int i = 0; i < PowerUps.Length; i++)
            Obj("Brick" + PowerUps[i], "Brick", x: -2 + i % 5, y: 2 + 0.4f * (i / 5)).AddComponent<ActivatePowerUp>().powerUpPreFab = powerUps[PowerUps[i]];
        // Below the player at -4, so a ball that misses the paddle reaches it.
        Obj("DeadZone", "DeadZone", y: -5.5f);

        Teleporter teleporterA = Obj("TeleporterA", x: -2.5f).AddComponent<Teleporter>();
        Teleporter teleporterB = Obj("TeleporterB", x: 2.5f).AddComponent<Teleporter>();
        // Each teleporter sends to the other; only B has inverse set.
        teleporterA.teleportingPoint = teleporterB.transform;
        teleporterB.teleportingPoint = teleporterA.transform;
        teleporterB.inverse = true;

        // Spinning becomes NewPattern's centre and SinCurve is Tracking's target, so both are
        // built first.
        GameObject spinning = Obj("Spinning", x: -1.5f, y: 0.8f);
        spinning.AddComponent<Spinning>();
        GameObject sinCurve = Obj("SinCurve", x: 1.5f, y: 0.8f);
        sinCurve.AddComponent<SinCurve>();
        Obj("CosCurve", y: 0.5f).AddComponent<CosCurve>().isXaxis = true;
        Obj("NewPattern").AddComponent<NewPattern>().refCenterPoint = spinning.transform;
        Obj("NewPattern2", y: -1).AddComponent<NewPattern2>();
        Obj("HorizontalPattern", y: 1.2f).AddComponent<HorizontalPattern>();
        Obj("HorizontalRotation", x: 1, y: -0.5f).AddComponent<HorizontalRotation>();
        Obj("Tracking").AddComponent<Tracking>().trackingObj = sinCurve;
        Obj("Background").AddComponent<ObjectScalling>();
    }
}
