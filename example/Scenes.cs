/*
 * Builds every scene's objects in code and fills the game scripts' fields with small fixed
 * numbers. Register pairs each scene name with its builder, and each builder starts with
 * NewCanvas, which sets the static canvas that Ui, Label and ButtonFor fall back to as parent. The
 * Game builder makes templates with Prefab, such as one explosion shared by the player controller,
 * pickups, enemies and spells, and wires the controllers to them and to each other. Fields named
 * as strings are filled by reflection through Set. The powers table feeds both the unlock list and
 * the in-game pickups: spell ids are written in it, while ship-form ids follow its order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects from the game's scripts, as the Unity scene files would hold them.
/// The data is small, so that every part of the game shows within a minute of play.
/// </summary>
public static class Scenes {
    /// <summary>The game's audio mixer asset, shared by every scene.</summary>
    public static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>The powers: unlock id, name, description, unlock score, spell id (or -1 for a ship form).</summary>
    public static readonly (string id, string name, string desc, int score, int spell)[] powers = {
        ("minion", "Minion", "Fires three shots at once", 0, -1),
        ("erupt", "Erupt", "Bursts shots out of the planet", 100, 0),
        ("duo", "Duo", "Fires two shots at once", 200, -1),
        ("mine", "Mine", "Lays a ring of mines", 400, 1),
        ("larve", "Larve", "Ranged and melee shots", 600, -1),
    };

    /// <summary>
    /// This is the canvas of the scene being built. NewCanvas replaces it, and Ui(name), Label and
    /// ButtonFor without a parent put objects under it, so each builder calls NewCanvas before any
    /// of those.
    /// </summary>
    static Transform canvas;

    /// <summary>
    /// Game and Coop share one builder; only the coop flag differs.
    /// </summary>
    public static void Register() {
        Engine.AddScene("Main", MainMenu);
        Engine.AddScene("CoopSelect", CoopSelect);
        Engine.AddScene("Game", () => Game(false));
        Engine.AddScene("Coop", () => Game(true));
        Engine.AddScene("Unlock", Unlock);
    }

    static void MainMenu() {
        NewCanvas();
        var menu = Make("MainMenu").AddComponent<MainMenuController>();
        menu.audioMixer = mixer;
        menu.pausePanel = Ui("settingsPanel");
        // The settings panel starts hidden. It is created before its toggles and Unsettings button
        // so that they can be parented to it.
        menu.pausePanel.SetActive(false);
        menu.musicToggle = ToggleFor("musicToggle", menu.ToggledMusic, menu.pausePanel.transform);
        menu.sfxToggle = ToggleFor("sfxToggle", menu.ToggledSFX, menu.pausePanel.transform);
        ButtonFor("Unsettings", menu.Unsettings, menu.pausePanel.transform);
        ButtonFor("Classic", menu.Classic);
        ButtonFor("Coop", menu.Coop);
        ButtonFor("Unlock", menu.Unlock);
        ButtonFor("Settings", menu.Settings);
        Make("UnityAds").AddComponent<UnityAdsInitializer>();
    }

    static void CoopSelect() {
        NewCanvas();
        var select = Make("CoopSelect").AddComponent<CoopSelectController>();
        for (int players = 2; players <= 4; players++) {
            // Each lambda needs its own copy: capturing the loop variable would make all three
            // buttons pass 5, its value when the loop ends.
            int count = players;
            ButtonFor("Players" + count, () => select.SelectPlayers(count));
        }
    }

    static void Unlock() {
        NewCanvas();
        var controller = Make("UnlockController").AddComponent<UnlockController>();
        controller.content = (RectTransform)Ui("content").transform;
        controller.content.sizeDelta = new Vector2(0, 300);
        // This is the template for one entry: an Image on the object itself and four Texts beneath
        // it, the third preset to UNLOCK AT.
        var button = Prefab("UnlockButton");
        button.AddComponent<RectTransform>();
        var unlockButton = button.AddComponent<UnlockButton>();
        unlockButton.minionImage = button.AddComponent<Image>();
        unlockButton.nameText = Label("nameText", "", button.transform);
        unlockButton.descText = Label("descText", "", button.transform);
        unlockButton.unlockAtText = Label("unlockAtText", "UNLOCK AT", button.transform);
        unlockButton.scoreText = Label("scoreText", "", button.transform);
        controller.unlockButton = button;
        controller.unlockComingSoonButton = Prefab("ComingSoon");
        controller.unlockComingSoonButton.AddComponent<RectTransform>();
        Label("comingSoonText", "COMING SOON", controller.unlockComingSoonButton.transform);
        // global:: is needed because inside Scenes the name Unlock means the builder method. There
        // is one entry per power, in table order, each with a new empty Sprite.
        controller.unlocks = Array.ConvertAll(powers, p => new global::Unlock { id = p.id, image = new Sprite(), name = p.name, desc = p.desc, score = p.score });
        ButtonFor("Home", controller.Home);
    }

    static void Game(bool coop) {
        NewCanvas();
        // One explosion template is shared by the player controller, power-ups, pickups, enemies
        // and the spell caster.
        var explosion = Prefab("Explosion");
        explosion.AddComponent<ParticleSystem>();

        var game = Make("GameController").AddComponent<GameController>();
        game.scoreText = Label("scoreText", "0");
        var gameOverText = Label("gameOverText", "GAME OVER");
        var leaderboard = Make("Leaderboard").AddComponent<LeaderboardController>();
        leaderboard.leaderboardName = coop ? "Coop" : "Classic";
        game.leaderboardController = leaderboard;
        var revive = Prefab("SpellRevive");
        revive.tag = "ReviveSpell";
        revive.AddComponent<SpellRevive>().destroyDelay = 0.1f;
        revive.AddComponent<Collider2D>().radius = 4;
        game.spellRevive = revive;

        var players = Make("PlayerController").AddComponent<PlayerController>();
        players.gameObject.AddComponent<AudioSource>();
        players.coopMode = coop;
        players.rotationPerSecond = 60;
        players.rotationPerSecondWhenClick = 180;
        players.rotationTransistSpeed = 10;
        players.particleTransform = explosion;
        // One shot template serves every ship: speed 10, 1 life, life span 0.
        var shot = ShotPrefab("Shot", 10, 1, 0);
        players.defaultPlayer = Ship("Player", 1, 0, shot, 1);
        // The forms follow the order of the non-spell entries in powers (minion, duo, larve),
        // which the loop below numbers 0, 1, 2 as each pickup's playerId. Spawn counts 3, 2 and 1
        // give the three, two and one shots the descriptions name, and only Larve has shoot type
        // 2, so it gets the melee shooter.
        players.players = new[] { Ship("Minion", 1, 10, shot, 3), Ship("Duo", 1, 10, shot, 2), Ship("Larve", 2, 10, shot, 1) };
        players.powerUp = Prefab("PowerUp");
        players.powerUp.AddComponent<PowerUp>().particleExplosion = explosion;
        players.powerUp.AddComponent<Collider2D>().radius = 0.3f;
        // Set fills these by name through reflection; a name the script lacks is skipped without
        // error.
        Set(players, "landingTime", 1, "flyingStartTime", 1, "flyingTime", 8, "flyingAngle", 180, "disappearStartTime", 9, "disappearTime", 1, "constantRotationSpeed", 90);
        players.timerController = Make("TimerController").AddComponent<TimerController>();
        players.timerController.timeSlider = Ui("timeSlider").AddComponent<Slider>();
        players.timerController.timeSlider.gameObject.SetActive(false);
        if (coop) {
            // Co-op always builds four colours, buttons and score labels, whatever player count
            // was chosen, and hides every button and label at the start. Button i is named
            // Player(i+1) and has playerId i, so Player1 has id 0.
            players.playerColors = new[] { new Color(1, 0.3f, 0.3f), new Color(0.3f, 0.6f, 1), new Color(0.3f, 1, 0.3f), new Color(1, 1, 0.3f) };
            players.playerButtons = new GameObject[4];
            players.playerScores = new GameObject[4];
            game.playerScoreTexts = new Text[4];
            for (int i = 0; i < 4; i++) {
                var button = Ui("Player" + (i + 1)).AddComponent<PlayerButton>();
                button.playerController = players;
                button.playerId = i;
                players.playerButtons[i] = button.gameObject;
                game.playerScoreTexts[i] = Label("player" + (i + 1) + "Score", "0");
                players.playerScores[i] = game.playerScoreTexts[i].gameObject;
                players.playerButtons[i].SetActive(false);
                players.playerScores[i].SetActive(false);
            }
        }

        var spells = Make("SpellController").AddComponent<SpellController>();
        spells.gameObject.AddComponent<AudioSource>();
        spells.playerController = players;
        spells.particleCast = explosion;
        // The array index is the spell id: erupt is 0 and mine is 1, as in powers. The mine shot
        // has speed 0, so it gets no ShotForward, and has life span 4. Erupt fires 12 shots a
        // round for 2 rounds, mine 6 for 2.
        spells.spells = new[] { Spell<SpellErupt>("SpellErupt", ShotPrefab("EruptShot", 6, 0, 2), 12, 2, 0.05f, 0), Spell<SpellMine>("SpellMine", ShotPrefab("MineShot", 0, 1, 4), 6, 2, 2, 2.7f) };

        var powerSpawn = Make("PowerSpawnController").AddComponent<PowerSpawnController>();
        powerSpawn.gameController = game;
        powerSpawn.playerController = players;
        powerSpawn.spellController = spells;
        powerSpawn.gameOverText = gameOverText;
        // Pickups appear at two points, 2.2 above and 2.2 below the centre.
        powerSpawn.powerSpawns = new[] { new Vector2(0, 2.2f), new Vector2(0, -2.2f) };
        powerSpawn.startSpawnTime = 5;
        powerSpawn.recurringSpawnTime = 8;
        // A power with a spell id of 0 or more becomes a spell pickup; -1 makes a ship-form
        // pickup.
        powerSpawn.powers = Array.ConvertAll(powers, p => new PowerPickup { id = p.id, isSpell = p.spell >= 0, unlockScore = p.score, power = Pickup(p.id + "Pickup", p.spell, explosion) });
        // Only the ship forms are numbered, and spells are skipped: minion 0, duo 1, larve 2.
        int form = 0;
        foreach (var power in powerSpawn.powers) {
            if (!power.isSpell) {
                power.power.GetComponent<Power>().playerId = form++;
            }
        }
        game.powerSpawnController = powerSpawn;

        var spawns = Make("SpawnController").AddComponent<SpawnController>();
        spawns.gameController = game;
        Set(spawns, "waveDelayTime", 2, "additionPointScore", 5000, "additionWaveScore", 10000, "resetSpawnerScore", 1000);
        var enemy = Enemy("Enemy", 1, 0.4f, explosion);
        var enemyBig = EnemyBig("EnemyBig", 6, explosion);
        var enemyBiggest = EnemyBig("EnemyBiggest", 10, explosion);
        // Each wave pairs a spawner type with the score it needs and the points it is worth. The
        // extra pairs set one field of that spawner type, such as the boss enemy for SpawnerBoss.
        spawns.waves = new[] {
            Wave<SpawnerSingle>(0, 1, enemy, enemyBig, enemyBiggest),
            Wave<SpawnerMultiple>(0, 1, enemy, enemyBig, enemyBiggest, "spawnDelayTime", 1),
            Wave<SpawnerCircleEven>(1, 2, enemy, enemyBig, enemyBiggest),
            Wave<SpawnerCircleRandom>(1, 2, enemy, enemyBig, enemyBiggest, "maxSpawnPerBatch", 3),
            Wave<SpawnerSpiral>(100, 2, enemy, enemyBig, enemyBiggest, "spawnCountPerRound", 8),
            Wave<SpawnerBoss>(200, 2, enemy, enemyBig, enemyBiggest, "enemyBoss", Enemy("Boss", 3, 0.6f, explosion)),
        };

        var pause = Make("PauseMenu").AddComponent<PauseMenuController>();
        Set(pause, "placementId", "rewardedVideo");
        pause.gameController = game;
        pause.audioMixer = mixer;
        pause.pausePanel = Ui("pausePanel");
        pause.pausePanel.SetActive(false);
        pause.musicToggle = ToggleFor("musicToggle", pause.ToggledMusic, pause.pausePanel.transform);
        pause.sfxToggle = ToggleFor("sfxToggle", pause.ToggledSFX, pause.pausePanel.transform);
        ButtonFor("Unpause", pause.Unpause, pause.pausePanel.transform);
        ButtonFor("Restart", pause.Restart, pause.pausePanel.transform);
        ButtonFor("Home", pause.Home, pause.pausePanel.transform);
        ButtonFor("Pause", pause.Pause);
        pause.reviveButton = ButtonFor("Revive", pause.Revive);
        // Restart and Home exist twice: once in the pause panel and once on the canvas for the
        // game-over screen, which Display tells apart as pausePanel/Restart and Restart. Every
        // game-over object starts hidden.
        game.gameOverObjects = new[] { gameOverText.gameObject, pause.reviveButton.gameObject, ButtonFor("Restart", pause.Restart).gameObject, ButtonFor("Home", pause.Home).gameObject, ButtonFor("Leaderboard", leaderboard.ShowLeaderboard).gameObject };
        Array.ForEach(game.gameOverObjects, o => o.SetActive(false));

        var camera = Make("Main Camera").AddComponent<CameraFollow>();
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.gameController = game;
        camera.playerController = players;
        camera.smoothing = 5;
        var planet = Make("Planet");
        planet.tag = "Planet";
        planet.AddComponent<PlanetRotate>();
        planet.AddComponent<Collider2D>().radius = 1;
        // Four walls stand 12 units out: sides 0 and 1 give x = -12 and 12 with y 0, and sides 2
        // and 3 give y = -12 and 12 with x 0. The side walls are 2 wide and 26 tall and the others
        // 26 wide and 2 tall, so each spans -13 to 13 and the corners overlap.
        for (int side = 0; side < 4; side++) {
            var boundary = Make("Boundary", null, side < 2 ? 12 * (side * 2 - 1) : 0, side < 2 ? 0 : 12 * (side * 2 - 5));
            boundary.tag = "Boundary";
            boundary.AddComponent<Collider2D>().size = side < 2 ? new Vector2(2, 26) : new Vector2(26, 2);
        }
        var intro = Label("introText", "DEFEND THE PLANET").gameObject.AddComponent<TextTyping>();
        intro.letterPause = 0.05f;
        intro.letterDisplayTime = 1;
        intro.letterFadeOutTime = 1;
    }

    /// <summary>A ship pivots on the planet's centre: its sprite and shot spawns sit out on the orbit.</summary>
    static GameObject Ship(string name, int shootType, float activeTime, GameObject shot, int spawnCount) {
        var root = Prefab(name);
        var player = root.AddComponent<Player>();
        player.shootType = shootType;
        player.activeTime = activeTime;
        root.AddComponent<AudioSource>();
        root.AddComponent<Animator>();
        root.AddComponent<PlayerAnimator>();
        // The sprite child sits 1.5 above the root, so turning the root about the planet's centre
        // moves the ship on an orbit of radius 1.5.
        player.childObject = Make("ship", root.transform, 0, 1.5f);
        player.childObject.AddComponent<SpriteRenderer>();
        var spawns = new Transform[spawnCount];
        for (int i = 0; i < spawnCount; i++) {
            spawns[i] = Make("shotSpawn", player.childObject.transform, 0, 0.3f).transform;
            // The spawns fan out 15 degrees apart around straight up: with 3 spawns the angles are
            // 15, 0 and -15, with 2 they are 7.5 and -7.5, and with 1 it is 0.
            spawns[i].localAngle = (i - (spawnCount - 1) / 2f) * -15;
        }
        // Shoot type 1 gets the plain shooter. Any other value gets the finger shooter with a
        // melee shot and two melee spawns 0.3 to either side.
        if (shootType == 1) {
            var shoot = root.AddComponent<PlayerShoot>();
            shoot.shot = shot;
            shoot.shotSpawns = spawns;
            shoot.fireRate = 0.1f;
            shoot.poolAmount = 10;
        } else {
            var shoot = root.AddComponent<PlayerFingerShoot>();
            shoot.shot = shot;
            shoot.shotSpawns = spawns;
            shoot.meleeShot = ShotPrefab("MeleeShot", 2, 0, 0.3f);
            shoot.meleeShotSpawns = new[] { Make("meleeSpawn", player.childObject.transform, -0.3f, 0.2f).transform, Make("meleeSpawn", player.childObject.transform, 0.3f, 0.2f).transform };
            shoot.fireRate = 0.1f;
            shoot.poolAmount = 10;
            shoot.meleePoolAmount = 4;
        }
        return root;
    }

    /// <summary>
    /// A speed of 0 or less leaves out ShotForward, as for the mine shot. Every shot is tagged Shot
    /// and marked pooled.
    /// </summary>
    static GameObject ShotPrefab(string name, float speed, int lives, float lifeSpan) {
        var go = Prefab(name);
        go.tag = "Shot";
        var shot = go.AddComponent<Shot>();
        shot.lives = lives;
        shot.lifeSpan = lifeSpan;
        shot.pooled = true;
        if (speed > 0) {
            go.AddComponent<ShotForward>().speed = speed;
        }
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Collider2D>().radius = 0.1f;
        return go;
    }

    /// <summary>
    /// A spell of 0 or more makes a spell pickup that carries it as spellId. Otherwise the pickup
    /// is a plain Power, whose playerId the Game builder numbers afterwards.
    /// </summary>
    static GameObject Pickup(string name, int spell, GameObject explosion) {
        var go = Prefab(name);
        go.AddComponent<Collider2D>().radius = 0.3f;
        if (spell >= 0) {
            var power = go.AddComponent<PowerSpell>();
            power.spellId = spell;
            power.particleExplosion = explosion;
        } else {
            go.AddComponent<Power>().particleExplosion = explosion;
        }
        return go;
    }

    /// <summary>
    /// Both spell types take the same field names through Set, and poolAmount is set equal to the
    /// shots per round.
    /// </summary>
    static GameObject Spell<T>(string name, GameObject shot, int perRound, int rounds, float fireRate, float skyHeight) where T : MonoBehaviour, new() {
        var go = Prefab(name);
        go.AddComponent<Spell>();
        go.AddComponent<AudioSource>();
        Set(go.AddComponent<T>(), "shot", shot, "spawnCountPerRound", perRound, "totalRound", rounds, "fireRate", fireRate, "poolAmount", perRound, "skyHeight", skyHeight);
        return go;
    }

    static GameObject Enemy(string name, int lives, float radius, GameObject explosion) {
        var go = Prefab(name);
        go.tag = "Enemy";
        var enemy = go.AddComponent<Enemy>();
        enemy.lives = lives;
        enemy.particleExplosion = explosion;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Collider2D>().radius = radius;
        return go;
    }

    /// <summary>
    /// Parts sit 0.3 from the centre at angles of i radians: part 0 at (0, 0.3), part 1 at about
    /// (0.25, 0.16).
    /// </summary>
    static GameObject EnemyBig(string name, int parts, GameObject explosion) {
        var go = Prefab(name);
        go.tag = "Enemy";
        var enemy = go.AddComponent<EnemyBig>();
        enemy.particleExplosion = explosion;
        enemy.enemyParts = new List<GameObject>();
        for (int i = 0; i < parts; i++) {
            var part = Make("part", go.transform, 0.3f * Mathf.Sin(i), 0.3f * Mathf.Cos(i));
            part.AddComponent<SpriteRenderer>();
            enemy.enemyParts.Add(part);
        }
        go.AddComponent<Collider2D>().radius = 0.6f;
        return go;
    }

    /// <summary>
    /// Every spawner gets the same enemies, score range and flight times first. The extra pairs are
    /// applied afterwards, so they can override any of these.
    /// </summary>
    static Wave Wave<T>(int minimumScore, int pointWorth, GameObject enemy, GameObject enemyBig, GameObject enemyBiggest, params object[] more) where T : MonoBehaviour, new() {
        var go = Prefab(typeof(T).Name);
        go.AddComponent<Spawner>();
        var spawner = Set(go.AddComponent<T>(), "enemy", enemy, "enemyBig", enemyBig, "enemyBiggest", enemyBiggest, "maxScore", 100, "minScore", 10,
            "landingTime", 1, "flyingStartTime", 1, "flyingTime", 4, "flyingAngle", 90, "attackStartTime", 10, "attackTime", 3, "constantRotationSpeed", 90);
        // T is inferred from spawner, so the extra names are looked up on the spawner type itself.
        Set(spawner, more);
        return new Wave { spawner = go, minimumScore = minimumScore, pointWorth = pointWorth };
    }

    /// <summary>Sets the named fields the script has, as a scene file holds a script's data.</summary>
    static T Set<T>(T target, params object[] fields) {
        // Fields come in name and value pairs; a name with no such field on T is skipped.
        for (int i = 0; i < fields.Length; i += 2) {
            // GetField looks on T, the static type, with public and non-public instance flags;
            // private fields declared in a base class are not returned.
            var field = typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null) {
                // Primitive fields get the value converted, so an int such as 100 can fill a float
                // field as 100f. Other values, such as strings and objects, are stored as given.
                field.SetValue(target, field.FieldType.IsPrimitive ? Convert.ChangeType(fields[i + 1], field.FieldType) : fields[i + 1]);
            }
        }
        return target;
    }

    static GameObject Prefab(string name) {
        // Unlike Make, a template gets no parent or position and is marked prefab.
        return new GameObject(name) { prefab = true };
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0) {
        var go = new GameObject(name);
        // A null parent leaves the object at the root.
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static void NewCanvas() {
        canvas = Ui("Canvas", null).transform;
        canvas.gameObject.AddComponent<Canvas>();
        canvas.gameObject.AddComponent<GuiRetina>();
    }

    static GameObject Ui(string name, Transform parent) {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent);
        return go;
    }

    static GameObject Ui(string name) {
        return Ui(name, canvas);
    }

    static Text Label(string name, string text, Transform parent = null) {
        // Without a parent, labels and buttons go on the current canvas; ToggleFor has no such
        // fallback and always takes its parent.
        var label = Ui(name, parent ?? canvas).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button ButtonFor(string name, Action onClick, Transform parent = null) {
        var button = Ui(name, parent ?? canvas).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    static Toggle ToggleFor(string name, Action onValueChanged, Transform parent) {
        var toggle = Ui(name, parent).AddComponent<Toggle>();
        toggle.onValueChanged = onValueChanged;
        return toggle;
    }
}
