// The engine's part: builds the two levels (0 = menu with the recorded demo, 1 = play) in code from
// the game's classes, as a scene would, runs the frame loop and feeds the typed input to it.
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Main reads the arguments and starts a level, then Commands drives every frame from text input.
/// Build is handed to Engine.Start and runs again on each level load, so everything it makes is
/// rebuilt from nothing each time.
/// </summary>
public static class Program
{
    /// <summary>
    /// Fixed frame step in seconds. A "wait 1" command runs round(1 / 0.02) = 50 frames of this
    /// length.
    /// </summary>
    public const float FrameLength = 0.02f;
    /// <summary>With --record DIR: the player records, and on quit the generated scripts are written here from its templates.</summary>
    public static string recordingFolder;

    public static void Main(string[] args)
    {
        // IndexOf gives -1 when the flag is absent. If "--record" is the last argument, reading
        // args[record + 1] throws IndexOutOfRangeException.
        int record = Array.IndexOf(args, "--record");
        if (record >= 0) recordingFolder = args[record + 1];
        // The level number comes from args[0] unless "--record" is the first argument. "1 --record
        // out" starts level 1 and records to out, while "--record out" and no arguments both start
        // level 0. A first argument that is not a number makes int.Parse throw.
        Start(args.Length > 0 && record != 0 ? int.Parse(args[0]) : 0);
        // Blocks until the input ends or a command quits the game.
        Commands(Console.In);
        // Quitting here covers the case where the input simply ran out, so a run that ends that
        // way also ends through Application.Quit.
        Application.Quit();
    }

    /// <summary>Runs the commands, one a line, until the input ends or the game quits.</summary>
    public static void Commands(TextReader input)
    {
        // Engine.running is tested before ReadLine, so once the game has quit no further line is
        // read.
        string line;
        while (Engine.running && (line = input.ReadLine()) != null) Execute(line);
    }

    /// <summary>Starts on the level with the pointer at the middle of the screen.</summary>
    public static void Start(int level)
    {
        // The pointer is placed before the level is built, so the first frame's hover test casts
        // from the centre of the screen.
        Engine.MouseMove(Screen.width / 2, Screen.height / 2);
        Engine.Start(Build, level);
    }

    /// <summary>Runs one typed command.</summary>
    public static void Execute(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless and a blank line gives an empty
        // array, which falls to the "" case.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.Length > 0 ? word[0] : "")
        {
            case "": break;
            // A command with fewer words than it needs throws IndexOutOfRangeException, and a word
            // that is not a number makes Parse throw.
            case "mouse": Engine.MouseMove(float.Parse(word[1]), float.Parse(word[2])); break;
            // The word gives the button number, and the command name chooses press (down) or
            // release (up).
            case "down": case "up": Engine.MouseButton(int.Parse(word[1]), word[0] == "down"); break;
            // Only "key escape" is accepted. Any other key fails the when clause and is reported
            // by the default case as unknown.
            case "key" when word.Length > 1 && word[1] == "escape": Engine.KeyPress(KeyCode.Escape); break;
            case "wait":
                // Seconds are turned into whole frames: "wait 0.5" runs 25 frames, while "wait
                // 0.005" rounds 0.25 down to 0 and runs none. The loop also stops early if a frame
                // quits the game.
                for (int frames = (int)Math.Round(float.Parse(word[1]) / FrameLength); frames > 0 && Engine.running; frames--) Engine.Frame(FrameLength);
                break;
            // Changes only the resolution; false keeps the game windowed.
            case "size": Screen.SetResolution(int.Parse(word[1]), int.Parse(word[2]), false); break;
            case "show":
                // Prints one line per active object, then the state of every player and enemy
                // still live.
                Console.Write(Engine.Dump());
                foreach (Player_PC player in Object.FindObjectsOfType(typeof(Player_PC))) Console.WriteLine("Player hearts " + player.hearts);
                foreach (Enemy_PC enemy in Object.FindObjectsOfType(typeof(Enemy_PC))) Console.WriteLine("Enemy health " + enemy.health + (enemy.seesPlayer ? ", sees the player" : "") + (enemy.hiding ? ", hiding" : "") + (enemy.stoppingHiding ? ", surfacing" : ""));
                break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// With a null parent the object is a root, so localPosition is its world position. The layer
    /// defaults to 0; this level uses 17 for the ground, 11 for the player and its body, 10 for the
    /// shield, 9 for the sword, 8 for the enemy and 5 for the Play button.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 localPosition, int layer = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = localPosition;
        g.layer = layer;
        return g;
    }

    static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }

    /// <summary>
    /// A box collider centred on the object. With isTrigger set it reports overlaps instead of
    /// blocking, as the sword, bullet and heart need.
    /// </summary>
    static Collider Box(GameObject g, Vector3 size, bool isTrigger = false)
    {
        Collider box = Add<Collider>(g);
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// The clip carries only a name.
    /// </summary>
    static AudioClip Sound(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// A null clip leaves the source empty. The player's source is made this way and used for
    /// one-shot sounds, such as the coin sound that SimpleGoldCoin_PC plays through player.audio.
    /// </summary>
    static AudioSource Audio(GameObject g, string clip)
    {
        AudioSource source = Add<AudioSource>(g);
        source.clip = clip == null ? null : Sound(clip);
        return source;
    }

    /// <summary>A clip of the given length; each event is a time and the method it calls.</summary>
    static AnimationClip Clip(string name, float length, params (float time, string method)[] events)
    {
        // Each (time, method) pair becomes an event. The method name is sent as a message to the
        // object that holds the Animation playing the clip, so its handler must be a script on
        // that object.
        AnimationClip clip = new AnimationClip { name = name, length = length };
        foreach (var e in events) clip.events.Add(new AnimationEvent { time = e.time, functionName = e.method });
        return clip;
    }

    static Animation Animate(GameObject g, params AnimationClip[] clips)
    {
        // Clip order matters: an Animation's Play() with no name plays its first clip.
        Animation animation = Add<Animation>(g);
        animation.clips.AddRange(clips);
        return animation;
    }

    /// <summary>
    /// Used both for the coin lying in the level and as the enemy's gold prefab. Its collider is
    /// solid, not a trigger.
    /// </summary>
    static GameObject Gold(Vector3 position)
    {
        GameObject gold = Make("Gold", null, position);
        gold.tag = "gold";
        Box(gold, new Vector3(0.5f, 0.5f, 0.5f));
        Add<Renderer>(gold);
        Add<SimpleGoldCoin_PC>(gold);
        return gold;
    }

    static GameObject Heart(Vector3 position)
    {
        GameObject heart = Make("Heart", null, position);
        // A trigger box, so the player walks into it rather than being stopped by it.
        Box(heart, new Vector3(0.6f, 1f, 0.6f), true);
        PowerupHeart powerup = Add<PowerupHeart>(heart);
        GameObject bottom = Make("HeartBottom", heart.transform, Vector3.zero);
        Add<Renderer>(bottom);
        powerup.bottom = bottom.transform;
        powerup.heightFromGround = 0.5f;
        return heart;
    }

    /// <summary>
    /// The object stays in the level but inactive, so Engine skips it when calling Awake, Start and
    /// Update and when dumping. It serves only as a template reached through the returned
    /// transform.
    /// </summary>
    static Transform Prefab(GameObject g)
    {
        g.SetActive(false);
        return g.transform;
    }

    /// <summary>
    /// Engine calls this after it has cleared every object. Both levels get everything down to the
    /// level check, and only level 0 adds the menu.
    /// </summary>
    static void Build(int level)
    {
        // A box 1 high centred at y = -0.5 puts the ground's top at y = 0.
        Box(Make("Ground", null, new Vector3(0, -0.5f, 0), 17), new Vector3(40, 1, 40));
        // The point the player's SmoothLookAt_PC turns toward. On level 0 it also gets the
        // movement template that moves it along the demo path.
        GameObject slaTarget = Make("slaTarget", null, new Vector3(0, 1, 0));
        Add<RecordMovement>(slaTarget);
        Add<RecordMouseState>(Make("Recorder", null, Vector3.zero));

        // the player, its body, shield and sword
        GameObject playerObject = Make("Player", null, new Vector3(0, 1, 0), 11);
        // Bullet_PC hurts only colliders with this tag.
        playerObject.tag = "Player";
        CharacterController controller = Add<CharacterController>(playerObject);
        controller.size = new Vector3(0.6f, 2f, 0.6f);
        Audio(playerObject, null);
        Add<Wallet>(playerObject);
        SmoothLookAt_PC look = Add<SmoothLookAt_PC>(playerObject);
        look.target = slaTarget.transform;
        Player_PC player = Add<Player_PC>(playerObject);
        player.sla = look;
        player.slaTarget = slaTarget.transform;
        player.controller = controller;
        // Both events fall inside the 0.3 s clip, at 0.1 s and 0.2 s. They are sent to the Body
        // object, which plays this clip (see Animate below).
        player.quickStab = Clip("quickStab", 0.3f, (0.1f, "ThrustingSword"), (0.2f, "NotThrustingSword"));
        // Sent to the Shield object, which plays this clip.
        player.raiseShield = Clip("raiseShield", 0.4f, (0.2f, "ShieldUp"));
        player.coinSound = Sound("coin");
        player.hitSound = Sound("hit");
        player.heartSound = Sound("heart");
        player.minWalkSpeedWithShield = 0.5f;
        player.maxWalkSpeedWithShield = 1.5f;
        // The player plays back the recording only on the menu level.
        player.playingBack = level == 0;
        player.recording = recordingFolder != null;
        // Without --record the player keeps its own default folder.
        player.recordingFolder = recordingFolder ?? player.recordingFolder;
        GameObject body = Make("Body", playerObject.transform, Vector3.zero, 11);
        player.bodyAnimation = Animate(body, player.quickStab);
        Add<PlayerBody_PC>(body);
        GameObject shield = Make("Shield", playerObject.transform, new Vector3(-0.4f, 0, 0.3f), 10);
        player.shieldAnimation = Animate(shield, player.raiseShield);
        Add<PlayerBody_PC>(shield);
        player.rendererList.Add(Add<Renderer>(body));
        player.rendererList.Add(Add<Renderer>(shield));
        // The trigger box is 2 long and centred 1.5 ahead, so it covers local z from 0.5 to 2.5 in
        // front of the player.
        GameObject sword = Make("Sword", playerObject.transform, new Vector3(0.2f, -0.3f, 1.5f), 9);
        player.swordAudio = Audio(sword, "swordSwing");
        Box(sword, new Vector3(0.2f, 0.2f, 2f), true);
        Add<Sword_PC>(sword);

        // the camera and its HUD
        GameObject cameraObject = Make("MainCamera", null, new Vector3(0, 9, -5));
        // The MainCamera tag is what Camera.main finds, and Engine casts its mouse ray from that
        // camera.
        cameraObject.tag = "MainCamera";
        // The camera sits 9 up and 5 back, pitched 60 degrees down toward the origin.
        cameraObject.transform.rotation = Quaternion.Euler(60, 0, 0);
        Add<Camera>(cameraObject);
        Audio(cameraObject, "theme");
        FollowCam_PC followCam = Add<FollowCam_PC>(cameraObject);
        followCam.target = playerObject.transform;
        Transform[] anchors = new Transform[7];
        // i - 3 spreads the seven anchors from x = -3 to x = 3, each 2.5 up and 6 ahead of the
        // camera.
        for (int i = 0; i < 7; i++) anchors[i] = Make("HUDAnchor" + i, cameraObject.transform, new Vector3(i - 3, 2.5f, 6)).transform;
        followCam.gtParent12 = anchors[0];
        followCam.gtParent54 = anchors[1];
        followCam.gtParent43 = anchors[2];
        followCam.gtParent32 = anchors[3];
        followCam.gtParent1610 = anchors[4];
        followCam.gtParent169 = anchors[5];
        followCam.gtParent51 = anchors[6];
        // The HUD starts at the same local point as anchors[3], which is (0, 2.5, 6).
        GameObject hud = Make("HUD", cameraObject.transform, new Vector3(0, 2.5f, 6));
        followCam.hudParentTransform = hud.transform;
        followCam.goldTextMesh = Add<TextMesh>(Make("GoldText", hud.transform, new Vector3(1, 0, 0)));
        followCam.goldTextMeshTransform = followCam.goldTextMesh.transform;
        GameObject meterObject = Make("HeartMeter", hud.transform, new Vector3(-1, 0, 0));
        HeartMeter meter = Add<HeartMeter>(meterObject);
        // The event time equals the clip length, so it is sent only in the frame the clip
        // finishes.
        meter.heartDestroy = Clip("heartDestroy", 0.3f, (0.3f, "DoneShrinking"));
        for (int i = 0; i < 3; i++)
        {
            // Three holders 0.4 apart, at x = 0, 0.4 and 0.8 from the meter. heartList keeps them
            // in that left-to-right order.
            GameObject holder = Make("HeartHolder" + i, meterObject.transform, new Vector3(i * 0.4f, 0, 0));
            // heartGrow comes first, so it is what Play() would start. Every holder shares the
            // same heartDestroy clip object.
            Animate(holder, Clip("heartGrow", 0.3f), meter.heartDestroy);
            Add<HUD_Heart>(holder);
            Add<Renderer>(Make("HeartImage" + i, holder.transform, Vector3.zero));
            meter.heartList.Add(holder.transform);
        }

        // the action text and the objects of interest
        GameObject actionText = Make("ActionText", null, new Vector3(0, 2, 0));
        player.actionText = actionText.transform;
        player.actionTextMesh = Add<TextMesh>(actionText);
        // Each tuple gives an object's name, its position and the prompt the player is shown near
        // it.
        foreach (var (name, position, text) in new[] { ("Sign", new Vector3(-4, 1, 4), "Read the sign"), ("Chest", new Vector3(4, 1, 4), "Open the chest") })
        {
            GameObject thing = Make(name, null, position);
            Add<TextMesh>(thing);
            ObjectOfInterest interest = Add<ObjectOfInterest>(thing);
            interest.actionText = text;
            // The anchor sits 1.5 above the object.
            interest.actionTextAnchor = Make(name + "Anchor", thing.transform, new Vector3(0, 1.5f, 0)).transform;
        }

        // an enemy with its hiding body, waypoints and prefabs
        GameObject enemyObject = Make("Enemy", null, new Vector3(0, 0.5f, 10), 8);
        Add<Rigidbody>(enemyObject);
        Box(enemyObject, Vector3.one);
        Audio(enemyObject, "alert");
        Add<SmoothLookAt_PC>(enemyObject);
        Enemy_PC enemy = Add<Enemy_PC>(enemyObject);
        GameObject enemyBody = Make("EnemyBody", enemyObject.transform, Vector3.zero, 8);
        Add<Renderer>(enemyBody);
        // The end event is sent to EnemyBody, whose EnemyBody_PC forwards StoppedHiding to the
        // Enemy_PC on its parent.
        enemy.stopHidingAnimation = Clip("stopHiding", 0.5f, (0.5f, "StoppedHiding"));
        Add<EnemyBody_PC>(enemyBody);
        enemy.hidingAnimation = Animate(enemyBody, Clip("hide", 0.5f), enemy.stopHidingAnimation);
        // 0.8 ahead of the centre, just outside the box's front face at 0.5, so a new bullet
        // starts clear of the enemy's own collider.
        enemy.bulletSpawnPoint = Make("BulletSpawn", enemyObject.transform, new Vector3(0, 0, 0.8f)).transform;
        enemy.waypointList.Add(Make("Waypoint1", null, new Vector3(1, 0.5f, 14)).transform);
        enemy.waypointList.Add(Make("Waypoint2", null, new Vector3(-1, 0.5f, 8)).transform);
        // With the sword's damage of 1 and at most one hit per thrust, the enemy takes two
        // thrusts.
        enemy.health = 2;
        enemy.minAngleToWaypoint = 10;
        enemy.walkSpeed = 1.5f;
        enemy.minAngleBeforeNoticingPlayer = 45;
        enemy.minDistanceBeforeNoticingPlayer = 6;
        enemy.hideDistance = 2;
        enemy.stopHidingDistance = 3;
        enemy.bulletForce = 500;
        enemy.maxCoins = 3;
        enemy.dropsHeart = true;
        enemy.hidingSound = Sound("sink");
        enemy.firingSound = Sound("fire");
        enemy.firingSound2 = Sound("fire2");
        GameObject exclaim = Make("Exclaim", null, Vector3.zero);
        Add<Renderer>(exclaim);
        enemy.exclaimPrefab = Prefab(exclaim);
        GameObject bullet = Make("Bullet", null, Vector3.zero);
        // No gravity, so a fired bullet keeps flying in a straight line.
        Add<Rigidbody>(bullet).useGravity = false;
        Box(bullet, new Vector3(0.2f, 0.2f, 0.2f), true);
        Add<Bullet_PC>(bullet);
        Add<Renderer>(bullet);
        enemy.bulletPrefab = Prefab(bullet);
        // The gold and heart prefabs are built by the same helpers as the loose pickups and then
        // deactivated.
        enemy.goldPrefab = Prefab(Gold(Vector3.zero));
        enemy.heartPrefab = Prefab(Heart(Vector3.zero));
        GameObject deathNoise = Make("DeathNoise", null, Vector3.zero);
        Add<SmoothLookAt_PC>(deathNoise);
        enemy.deathNoisePrefab = Prefab(deathNoise);

        // one coin and one heart lying in the level
        Gold(new Vector3(3, 0.25f, 0));
        Heart(new Vector3(-3, 0.5f, 0));

        // Level 1 stops here; everything below exists only on the menu level.
        if (level != 0) return;
        // the menu: the recorded demo, the camera's intro and the Play button
        GameObject playback = Make("Playback", null, Vector3.zero);
        Add<MouseButtonPlayback>(playback);
        Add<RecordedPlayerMovement>(playback);
        // The template is added to slaTarget itself, the object the player looks at.
        MovementPlaybackTemplate movement = Add<MovementPlaybackTemplate>(slaTarget);
        movement.interval = 2;
        // Four corners of a square of side 4 that starts at the player's position, one every 2
        // seconds.
        movement.positionList.AddRange(new[] { new Vector3(0, 1, 0), new Vector3(0, 1, 4), new Vector3(4, 1, 4), new Vector3(4, 1, 0) });
        Add<MenuCam>(cameraObject);
        // playAutomatically makes the clip start on the first frame. Its event at time 0 is sent
        // in that same frame, because an event at the starting time counts as reached.
        Animate(cameraObject, Clip("cameraIntro", 3, (0f, "AnimationHasStarted"))).playAutomatically = true;
        GameObject button = Make("PlayButton", cameraObject.transform, new Vector3(0, 0, 4));
        Add<Renderer>(button);
        // Layer 5 is not excluded by Engine's mouse ray, which skips only layer 2. So this box
        // receives OnMouseDown, and the Menu script on the same object gets it.
        GameObject buttonHit = Make("PlayButtonHit", button.transform, Vector3.zero, 5);
        Box(buttonHit, new Vector3(2, 1, 0.1f));
        Menu menu = Add<Menu>(buttonHit);
        menu.levelToLoad = 1;
        menu.fader = Fader("Fader", cameraObject.transform);
        menu.hudFader = Fader("HUDFader", hud.transform);
    }

    static CameraFader Fader(string name, Transform parent)
    {
        // Half a unit in front of its parent.
        GameObject fader = Make(name, parent, new Vector3(0, 0, 0.5f));
        // The material starts fully transparent, and CameraFader raises its alpha toward opaque as
        // a fade runs.
        Add<Renderer>(fader).material.color = Color.clear;
        return Add<CameraFader>(fader);
    }
}
