/*
 * Builds the loading screen and the game scene in code. Each builder creates GameObjects through
 * the small helpers here, gives them tags, box colliders and components, and fills in the
 * components' public fields by hand. Objects marked as prefabs are templates: StageSpawner copies
 * the level blocks and WeaponSystem copies the ball, and the templates themselves get no messages.
 * The builders run while the engine is loading, so Awake and OnEnable reach the new components
 * only after the whole scene exists, in creation order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the two scenes in code, as the engine would load them: the loading screen ("Bridge") and
/// the game ("Game") with its one level.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The same string is the ReferenceObject name of the hole prompt label, the objGUI of the
    /// hole's Instruction trigger, and the key Program uses to find the label.
    /// </summary>
    public const string Prompt = "HoleHint";

    /// <summary>
    /// This must run before Engine.LoadScene, which looks a scene builder up by one of these names.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Bridge", Bridge);
        Engine.AddScene("Game", Game);
    }

    /// <summary>
    /// The parent is attached after the position is set, and setting a parent keeps the world
    /// position, so the position given here is a world position.
    /// </summary>
    static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = position;
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static BoxCollider Box(GameObject g, Vector3 size, bool isTrigger)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// Only a named clip; the names are what Status prints as the music.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Each label sits on its own root object. Passing active as false builds it hidden, for a
    /// script to show later.
    /// </summary>
    static UILabel Label(string name, string text, bool active = true)
    {
        UILabel label = Make(name, Vector3.zero).AddComponent<UILabel>();
        label.text = text;
        label.gameObject.SetActive(active);
        return label;
    }

    /// <summary>
    /// Marks the object as a prefab. InPrefab checks the root, so everything later parented under
    /// it is treated as part of the template too.
    /// </summary>
    static GameObject Prefab(GameObject g)
    {
        Engine.MakePrefab(g);
        return g;
    }

    static void Music(string clip)
    {
        MyAudioHelper helper = Make("MyAudioHelper", Vector3.zero).AddComponent<MyAudioHelper>();
        helper.Clips.Add(Clip(clip));
    }

    /// <summary>
    /// Scripts find one another at runtime rather than being linked by hand, except the fields set
    /// here.
    /// </summary>
    static void Bridge()
    {
        Make("BridgeScreen", Vector3.zero).AddComponent<BridgeScreen>();
        // The ground's top face is at y -0.5 and it spans z -10 to 110, so the runner's 1-unit
        // box, centred at the origin, rests on it.
        Box(Make("Ground", new Vector3(0, -1, 50)), new Vector3(10, 1, 120), false);

        GameObject runner = Make("Runner", Vector3.zero);
        runner.AddComponent<Rigidbody>();
        Box(runner, new Vector3(1, 1, 1), false);
        Make("Model", Vector3.zero, runner).AddComponent<Animator>();
        PreScreenAnimation animation = runner.AddComponent<PreScreenAnimation>();
        animation.WinPartical = Make("WinPartical", new Vector3(0, 1, 0), runner);
        // The win particle starts hidden at one unit above the runner.
        animation.WinPartical.SetActive(false);
        animation.targetJump = Make("TargetJump", new Vector3(0, 1, 14)).transform;

        // Along z, the run passes the Win trigger at 6, then the solid glass pane at 12, then the
        // jump target at 14.
        Box(Make("Win", new Vector3(0, 0, 6), null, "Win"), new Vector3(4, 4, 0.5f), true);
        GameObject glass = Make("Glass", new Vector3(0, 0, 12), null, "Feg");
        Box(glass, new Vector3(4, 4, 0.5f), false);
        GlassFull full = glass.AddComponent<GlassFull>();
        full.GlassRoot = Make("GlassPieces", new Vector3(0, 0, 12));
        // The glass pieces start hidden at the pane's position, as a separate root object.
        full.GlassRoot.SetActive(false);

        // The AudioSource sits on the same object as MyAudioManager, because Status reads
        // GetComponent<AudioSource>() from MyAudioManager.instance.
        Make("MyAudioManager", Vector3.zero).AddComponent<AudioSource>().gameObject.AddComponent<MyAudioManager>();
        Music("menu");
    }

    /// <summary>
    /// One side of a block: a tile of the tunnel, 5.6 wide with its inner face at 2.8 from the middle.
    /// </summary>
    static void Tile(GameObject block, Vector3 center, Vector3 size, CharacterController.enumCurrentLanding side)
    {
        GameObject tile = Make("Tile", center, block, "Block");
        Box(tile, size, false);
        // Records which side of the tunnel this tile forms.
        tile.AddComponent<BlockCordinate>().cordinate = side;
    }

    /// <summary>
    /// A block 20 long from its origin; without a floor, the caller lays its own.
    /// </summary>
    static GameObject Block(string name, bool floor = true)
    {
        // The block is a prefab, so its tiles are templates. Each tile is centred at z 10 with
        // length 20, covering z 0 to 20 from the block's origin, which matches StageSpawner's
        // BlockLength of 20, so spawned blocks join end to end.
        GameObject block = Prefab(Make(name, Vector3.zero));
        // The floor's top face is at y -3 + 0.2 = -2.8. The runner, built at y -2.3 with a 1-high
        // box, has its bottom exactly there. The wall centres at x ±3 put their inner faces at
        // ±2.8.
        if (floor) Tile(block, new Vector3(0, -3, 10), new Vector3(5.6f, 0.4f, 20), CharacterController.enumCurrentLanding.Bottom);
        Tile(block, new Vector3(-3, 0, 10), new Vector3(0.4f, 5.6f, 20), CharacterController.enumCurrentLanding.Left);
        Tile(block, new Vector3(0, 3, 10), new Vector3(5.6f, 0.4f, 20), CharacterController.enumCurrentLanding.Top);
        Tile(block, new Vector3(3, 0, 10), new Vector3(0.4f, 5.6f, 20), CharacterController.enumCurrentLanding.Right);
        return block;
    }

    static void Item(GameObject block, float z, enumItemType type, int coins)
    {
        // Items sit at the runner's height of -2.3 in the middle lane, are named after their type,
        // and are triggers.
        GameObject item = Make(type.ToString(), new Vector3(0, -2.3f, z), block, "Item");
        Box(item, new Vector3(0.6f, 0.6f, 0.6f), true);
        Items items = item.AddComponent<Items>();
        items.ItemType = type;
        items.CoinsGain = coins;
        items.Clip = Clip("coin");
    }

    static LevelDefuclity Level()
    {
        LevelDefuclity level = new LevelDefuclity();
        level.Speed = 4;
        level.MaxSpeed = 5;
        level.StartingBlock = Block("StartBlock");

        GameObject coins = Block("CoinBlock");
        // In block coordinates: three coins worth 10 at z 4, 7 and 10, then one Damon worth 50 at
        // z 14.
        foreach (float z in new[] { 4f, 7f, 10f }) Item(coins, z, enumItemType.Coin, 10);
        Item(coins, 14, enumItemType.Damon, 50);

        GameObject enemyBlock = Block("EnemyBlock");
        // The enemy's box runs from y -2.8 to -1.6, standing on the floor in the middle lane at z
        // 10.
        GameObject enemy = Make("Enemy", new Vector3(0, -2.2f, 10), enemyBlock, "Enemy");
        Box(enemy, new Vector3(1, 1.2f, 1), true);
        enemy.AddComponent<Enemies>().characterDieSound = Clip("die");

        // The middle lane has a hole from 6 to 14, with a DeathZone below it and a prompt before it.
        GameObject hole = Block("HoleBlock", false);
        // The two side strips, centred at x ±1.87 and 1.87 wide, cover |x| from 0.935 to 2.805.
        // The two middle strips cover z 0 to 6 and 14 to 20. This leaves the middle lane, |x| <
        // 0.935, open from z 6 to 14.
        Tile(hole, new Vector3(-1.87f, -3, 10), new Vector3(1.87f, 0.4f, 20), CharacterController.enumCurrentLanding.Bottom);
        Tile(hole, new Vector3(1.87f, -3, 10), new Vector3(1.87f, 0.4f, 20), CharacterController.enumCurrentLanding.Bottom);
        Tile(hole, new Vector3(0, -3, 3), new Vector3(1.87f, 0.4f, 6), CharacterController.enumCurrentLanding.Bottom);
        Tile(hole, new Vector3(0, -3, 17), new Vector3(1.87f, 0.4f, 6), CharacterController.enumCurrentLanding.Bottom);
        // The DeathZone trigger spans z 6 to 14 (centre 10, length 8) and is 1.8 wide, just inside
        // the gap, one unit below the floor.
        Box(Make("DeathZone", new Vector3(0, -4, 10), hole, "DeathZone"), new Vector3(1.8f, 1, 8), true);
        // The Instruction trigger fills the whole tunnel cross-section at z 2, before the hole
        // opens at z 6.
        GameObject instruction = Make("Instruction", new Vector3(0, 0, 2), hole, "Instruction");
        Box(instruction, new Vector3(5.6f, 5.6f, 0.5f), true);
        instruction.AddComponent<Instruction>().objGUI = Prompt;
        // StageSpawner lays these blocks in list order after StartBlock. It sets
        // TotalMeterCanBeTraveled to 20 × (3 + 1) = 80.
        level.BlockPreFabs = new List<GameObject> { coins, enemyBlock, hole };

        GameObject end = Block("EndBlock");
        // In the end block the runner meets the Win trigger at z 4, the glass at 12 and the
        // Teleporter at 17.
        Box(Make("Win", new Vector3(0, 0, 4), end, "Win"), new Vector3(5.6f, 5.6f, 0.5f), true);
        GameObject glass = Make("Glass", new Vector3(0, 0, 12), end, "Feg");
        Box(glass, new Vector3(5.6f, 5.6f, 0.5f), false);
        GlassFull full = glass.AddComponent<GlassFull>();
        // The pieces are a child of the end block, unlike on the loading screen. When the block is
        // copied, GlassRoot is remapped to the copy's own pieces.
        full.GlassRoot = Make("GlassPieces", new Vector3(0, 0, 12), end);
        full.GlassRoot.SetActive(false);
        Box(Make("Teleporter", new Vector3(0, -2.3f, 17), end, "Teleporter"), new Vector3(2, 2, 1), true);
        // StageSpawner places this block once every block in BlockPreFabs has been placed.
        level.EndBlock = end;
        return level;
    }

    static void Game()
    {
        // The runner starts in the middle lane, on the floor (y -2.3), at z 2.3, tagged Player.
        GameObject runner = Make("Runner", new Vector3(0, -2.3f, 2.3f), null, "Player");
        runner.AddComponent<Rigidbody>();
        Box(runner, new Vector3(1, 1, 1), false);
        runner.AddComponent<AudioSource>();
        GameObject model = Make("Model", runner.transform.position, runner);
        model.AddComponent<Animator>();
        // WeaponSystem.Fire launches balls from this child's position.
        GameObject fire = Make("FirePoint", new Vector3(0, -1.8f, 3.1f), runner);
        fire.AddComponent<FirePoint>();
        GameObject spike = Make("Spike", runner.transform.position, runner);
        spike.AddComponent<ParticleSystem>();
        // The invincibility particle starts inactive and is registered below under "Spike".
        spike.SetActive(false);
        // Tagged MainCamera; WeaponSystem aims through Camera.main.
        GameObject camera = Make("Camera1", new Vector3(0, -1.8f, -2), null, "MainCamera");
        camera.AddComponent<Camera>();

        CharacterController character = runner.AddComponent<CharacterController>();
        character.mainObject = model;
        character.Shadow = Make("Shadow", new Vector3(0, -2.75f, 2.3f), runner);
        character.dragDall = Make("dragDall", runner.transform.position, runner);
        character.Camera1 = camera;
        character.mainCam = camera;
        character.jumpPower2 = 5;
        character.DieSound = Clip("die");
        character.FallinHole = Clip("fall");
        character.RotationSound = Clip("roll");

        CharacterState state = runner.AddComponent<CharacterState>();
        // Row i belongs to enumSpeedType value i, as {speedPercentage, StayTime}: normal {0, 0},
        // Fast {50, 5}, VeryFast {100, 5}, Slow {40, 5}, Undestructable {60, 8}.
        float[,] speeds = { { 0, 0 }, { 50, 5 }, { 100, 5 }, { 40, 5 }, { 60, 8 } };
        for (int i = 0; i < 5; i++)
            state.SpeedStatus.Add(new clsSpeedStatus { speedType = (enumSpeedType)i, speedPercentage = speeds[i, 0], StayTime = speeds[i, 1] });

        Make("InPuts", Vector3.zero).AddComponent<InPuts>();
        Make("EasyTouch", Vector3.zero).AddComponent<EasyTouch>();

        GameObject stage = Make("Stage", Vector3.zero);
        stage.AddComponent<MoveStage>();
        stage.AddComponent<StageSpawner>();
        // Level() builds the block prefabs during the scene build. StageSpawner.Start reads them
        // through LevelEditor.instance at CurrentLevel 1, which is index 0 of this list.
        stage.AddComponent<LevelEditor>().Levels.Add(Level());

        // Template for shots. WeaponSystem copies it at the FirePoint and sets the copy's target.
        GameObject ball = Prefab(Make("Ball", Vector3.zero, null, "Ball"));
        Box(ball, new Vector3(0.3f, 0.3f, 0.3f), true);
        ball.AddComponent<Rigidbody>().isKinematic = true;
        ball.AddComponent<DummyBall>().Speed = 30;
        WeaponSystem weapon = Make("WeaponSystem", Vector3.zero).AddComponent<WeaponSystem>();
        weapon.Ball = ball;
        weapon.Wepon.WeponType = enumWeaponType.Gun;
        // With a Gun and 5 bullets, five shots spawn balls; after that, Fire returns without
        // firing.
        weapon.Wepon.bullets = 5;

        // The level-end screen template carries its own UILabel, which
        // QualatraLevelCompleted.Start fills with the score or "Level Failed".
        GameObject win = Prefab(Make("LevelEnd", Vector3.zero));
        win.AddComponent<UILabel>();
        win.AddComponent<QualatraLevelCompleted>();
        GameObject blast = Prefab(Make("HeartBlast", Vector3.zero));
        blast.AddComponent<ParticleSystem>();
        ReferenceObject references = Make("ReferenceObject", Vector3.zero).AddComponent<ReferenceObject>();
        references.Explode = Make("Explode", Vector3.zero);
        // Scripts look these objects up by RefName.
        references._refObjets.Add(new clsRefObject { RefName = "Win", Obj = win });
        references._refObjets.Add(new clsRefObject { RefName = "HeartBlast", Obj = blast });
        references._refObjets.Add(new clsRefObject { RefName = "Spike", Obj = spike });
        references._refObjets.Add(new clsRefObject { RefName = Prompt, Obj = Label(Prompt, "Jump the hole: tap to go on", false).gameObject });

        // Status reads the Meters and Coins labels' text. WpCount and the weapon icons start
        // hidden.
        GUIEvents hud = Make("GUIEvents", Vector3.zero).AddComponent<GUIEvents>();
        hud.LableCoin = Label("Coins", "0");
        hud.Meters = Label("Meters", "0");
        hud.WpCount = Label("WpCount", "0", false);
        hud.Level = Label("Level", "");
        hud.ProgressBar = Make("ProgressBar", Vector3.zero).AddComponent<UIProgressBar>();
        hud.Sprickle = Make("Sprickle", Vector3.zero);
        hud.Sprickle.AddComponent<ParticleSystem>();
        hud.Gun = Make("GunIcon", Vector3.zero);
        hud.FireThrow = Make("FireThrowIcon", Vector3.zero);
        hud.G1 = Make("G1", Vector3.zero);
        hud.G2 = Make("G2", Vector3.zero);
        hud.G3 = Make("G3", Vector3.zero);
        foreach (GameObject icon in new[] { hud.Gun, hud.FireThrow, hud.G1, hud.G2, hud.G3 }) icon.SetActive(false);
        Make("DebugScript", Vector3.zero).AddComponent<DebugScript>();
        Make("DataCenter", Vector3.zero).AddComponent<DataCenter>();
        Music("game");

        GameObject pause = Make("Pause", Vector3.zero);
        GameObject resume = Make("Resume", Vector3.zero);
        GameObject restart = Make("Restart", Vector3.zero);
        // Only Pause and Restart start visible, so "click resume" finds no button until Resume is
        // activated.
        resume.SetActive(false);
        // The order of types matches the buttons array. Each button gets references to both the
        // Pause and the Resume objects.
        ButtonClickEvent.enuClickType[] types = { ButtonClickEvent.enuClickType.pause, ButtonClickEvent.enuClickType.reusme, ButtonClickEvent.enuClickType.restart };
        GameObject[] buttons = { pause, resume, restart };
        for (int i = 0; i < 3; i++)
        {
            ButtonClickEvent click = buttons[i].AddComponent<ButtonClickEvent>();
            click.Type = types[i];
            click.Pause = pause;
            click.Resume = resume;
        }
    }
}
