// The "game" scene: the race with its menu, the player's car, the opponents, the monsters, the
// obstacles and the debris cubes, laid out as the scene file would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public static class GameScene
{
    const int ColorCount = 4;

    public static void Build()
    {
        Make.Add<PlayerData>("PlayerData", null);
        Transform prefabs = Make.Object("Prefabs", null, false).transform;
        GameObject explosion = Make.Add<ParticleSystem>("Explosion", prefabs).gameObject;

        GameController game = Make.Add<GameController>("Game", null);
        game.healthSteps = new[] { 20, 20, 20, 20 };
        game.rewardInfo = new[] { new RaceRewardInfo(), new RaceRewardInfo { reward = 150, consolationReward = 70, rewardStep = 40 } };
        game.audioManager = BuildAudio();
        game.spawnPoints = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            float angle = i * Mathf.PI * 2 / 9;
            Transform point = Make.Object("Spawn" + i, game.transform).transform;
            point.position = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * 30f;
            point.LookAt(Vector3.zero);
            game.spawnPoints[i] = point;
        }
        game.flameParticles = Make.Add<FlameParticles>("Flames", game.transform);
        game.flameParticles.particles = new[] { Make.Add<ParticleSystem>("Flame0", game.flameParticles.transform), Make.Add<ParticleSystem>("Flame1", game.flameParticles.transform) };
        game.obstaclesControl = BuildObstacles(game.transform);

        CubeManager cubes = Make.Add<CubeManager>("Cubes", null);
        GameObject cube = Make.Add<CubeDest>("Cube", prefabs).gameObject;
        cube.AddComponent<MeshRenderer>();
        cubes.cubePref = new[] { cube };
        cubes.liveCube = new List<GameObject>();
        cubes.UnActiveCube = new List<GameObject>();
        cubes.desto = 3f;

        game.gameMenu = BuildMenu();
        game.playerControl = BuildPlayer(explosion);
        MobileButtons buttons = Make.Add<MobileButtons>("Controls", game.gameMenu.menus[0].transform);
        buttons.gasButton = Make.Add<UIController>("Gas", buttons.transform);
        buttons.brakeButton = Make.Add<UIController>("Brake", buttons.transform);
        buttons.leftButton = Make.Add<UIController>("Left", buttons.transform);
        buttons.rightButton = Make.Add<UIController>("Right", buttons.transform);
        buttons.userControl = game.playerControl.GetComponent<CarUserControl>();

        GameObject cameraObject = Make.Object("MainCamera", null);
        cameraObject.tag = "MainCamera";
        cameraObject.AddComponent<Camera>();
        game.carCamera = cameraObject.AddComponent<CarCamera>();
        // The script's own transform field is only set when it wakes.
        game.carCamera.playerCar = game.playerControl.gameObject.transform;

        game.enemys = BuildEnemies(prefabs, explosion);
    }

    static AudioManager BuildAudio()
    {
        AudioManager audio = Make.Add<AudioManager>("Audio", null);
        audio.backgroundAudioSource = Make.Add<AudioSource>("BackgroundSource", audio.transform);
        audio.otherAudioSource = Make.Add<AudioSource>("OtherSource", audio.transform);
        audio.monsterAudioSource = Make.Add<AudioSource>("MonsterSource", audio.transform);
        audio.backgroundClips = Clips("menu", "ingame music");
        audio.clips = Clips("human_death", "get_coins", "explosion", "object_break", "bear_death", "final", "kong_start", "zilla_start",
            "zilla_attack", "kong_attack", "zombie_attack", "zombie_attack_1");
        return audio;
    }

    static AudioClip[] Clips(params string[] names)
    {
        AudioClip[] clips = new AudioClip[names.Length];
        for (int i = 0; i < names.Length; i++) clips[i] = new AudioClip { name = names[i] };
        return clips;
    }

    /// <summary>
    /// Two groups of breakable obstacles in a ring round the middle, all off until chosen.
    /// </summary>
    static ActivateObstacles BuildObstacles(Transform parent)
    {
        ActivateObstacles obstacles = Make.Add<ActivateObstacles>("Obstacles", parent);
        obstacles.ObstaclesGroups = new GameObjectArray[2];
        for (int g = 0; g < 2; g++)
        {
            obstacles.ObstaclesGroups[g] = new GameObjectArray { objects = new GameObject[6] };
            for (int i = 0; i < 6; i++)
            {
                float angle = (i + g * 0.5f) * Mathf.PI * 2 / 6;
                GameObject obstacle = Make.Object("Obstacle" + g + "_" + i, obstacles.transform, false);
                obstacle.transform.position = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * (12f + g * 6f);
                obstacle.layer = LayerMask.NameToLayer("Obstacle");
                obstacle.AddComponent<MeshRenderer>();
                SphereCollider trigger = obstacle.AddComponent<SphereCollider>();
                trigger.isTrigger = true;
                trigger.radius = 1.5f;
                obstacle.AddComponent<DestroyableObject>().buildXYZ = new CubeManager.Bulidxyz(1, 2, 1, new Vector3(-1, 0, -1));
                obstacles.ObstaclesGroups[g].objects[i] = obstacle;
            }
        }
        return obstacles;
    }

    static GameMenuController BuildMenu()
    {
        GameMenuController menu = Make.Add<GameMenuController>("GameMenu", null);
        string[] panelNames = { "RacePanel", "PausePanel", "LosePanel", "WinPanel" };
        menu.menus = new GameObject[4];
        for (int i = 0; i < 4; i++) menu.menus[i] = Make.Object(panelNames[i], menu.transform, i == 0);

        Transform race = menu.menus[0].transform;
        Make.Button("Pause", race, menu.OnPauseButtonClick);
        menu.racerInfos = new RacerInfoUI[9];
        for (int i = 0; i < 9; i++)
        {
            RacerInfoUI info = Make.Add<RacerInfoUI>("Racer" + i, race);
            info.name = Make.Text("Racer" + i + "Name", info.transform, i == 0 ? "You" : "");
            info.health = Make.Slider("Racer" + i + "Health", info.transform);
            info.health.value = 1f;
            info.avatarImage = Make.Add<Image>("Racer" + i + "Avatar", info.transform);
            menu.racerInfos[i] = info;
        }
        menu.startTimerText = Make.Text("StartTimer", race);

        Make.Button("Continue", menu.menus[1].transform, menu.OnContinueButtonClick);
        menu.loseRewardText = Make.Text("LoseReward", menu.menus[2].transform);
        menu.rewardText = Make.Text("WinReward", menu.menus[3].transform);
        menu.NextLevelButtonGO = Make.Button("NextLevel", menu.menus[3].transform, menu.OnNextLevelButtonClick).gameObject;
        for (int i = 1; i < 4; i++)
        {
            Make.Button("Restart", menu.menus[i].transform, menu.OnRestartButtonClick);
            Make.Button("Home", menu.menus[i].transform, () => menu.LoadScene("menu"));
        }

        Tutorial tutorial = Make.Add<Tutorial>("Tutorial", menu.transform);
        tutorial.TutorialPanel = Make.Object("TutorialPanel", tutorial.transform, false);
        tutorial.tutorials = new[] { Make.Object("Tutorial1", tutorial.TutorialPanel.transform, false), Make.Object("Tutorial2", tutorial.TutorialPanel.transform, false) };
        Make.Text("Tutorial1Text", tutorial.tutorials[0].transform, "Hold Gas to drive, Left and Right to steer");
        Make.Text("Tutorial2Text", tutorial.tutorials[1].transform, "Ram the others: the last car left wins");
        Make.Button("CloseTutorial", tutorial.TutorialPanel.transform, tutorial.OnCloseButtonClick);
        return menu;
    }

    /// <summary>
    /// The body every racer shares: rigidbody, collider, drive, health with smoke and fire, and
    /// crash damage.
    /// </summary>
    static GameObject BuildCar(string name, string tag, Transform parent, bool active)
    {
        GameObject car = Make.Object(name, parent, active);
        car.tag = tag;
        car.layer = LayerMask.NameToLayer("Car");
        Rigidbody body = car.AddComponent<Rigidbody>();
        body.mass = 1000f;
        // Brings a car that nobody drives to rest, low enough for the fastest car to reach its top speed.
        body.drag = 0.24f;
        car.AddComponent<SphereCollider>().radius = 2f;
        car.AddComponent<CarController>();
        CarParameters parameters = car.AddComponent<CarParameters>();
        parameters.damageSmokeParticle = Make.Add<ParticleSystem>("DamageSmoke", car.transform);
        parameters.damageFireParticle = Make.Add<ParticleSystem>("DamageFire", car.transform);
        car.AddComponent<ApplyDamage>();
        return car;
    }

    static PlayerCarControl BuildPlayer(GameObject explosion)
    {
        GameObject car = BuildCar("PlayerCar", "Player", null, true);
        car.AddComponent<CarUserControl>();
        PlayerCarControl control = car.AddComponent<PlayerCarControl>();
        control.explosion = explosion;
        control.playerModel = Make.Add<SetPlayerModel>("Models", car.transform);
        control.playerModel.models = new GameObject[4];
        for (int id = 0; id < 4; id++)
        {
            GameObject model = Make.Object("Model" + id, control.playerModel.transform, false);
            VehicleWheelsInfo wheels = model.AddComponent<VehicleWheelsInfo>();
            wheels.wheels = new WheelCollider[4];
            wheels.wheelsModels = new GameObject[4];
            wheels.wheelsEffects = new WheelEffects[4];
            for (int w = 0; w < 4; w++)
            {
                wheels.wheels[w] = Make.Add<WheelCollider>("Wheel" + w, model.transform);
                wheels.wheelsModels[w] = wheels.wheels[w].gameObject;
                wheels.wheelsEffects[w] = wheels.wheelsModels[w].AddComponent<WheelEffects>();
            }
            RandomMesh meshes = model.AddComponent<RandomMesh>();
            meshes.meshFilter = model.AddComponent<MeshFilter>();
            meshes.meshs = new Mesh[ColorCount];
            for (int c = 0; c < ColorCount; c++) meshes.meshs[c] = Make.Mesh("car" + id + "color" + c);
            Make.Add<DamageParticlePlace>("DamageParticlePlace", model.transform).transform.localPosition = new Vector3(0, 1, 1.5f);
            control.playerModel.models[id] = model;
        }
        return control;
    }

    static EnemyController BuildEnemies(Transform prefabs, GameObject explosion)
    {
        EnemyController enemies = Make.Add<EnemyController>("Enemies", null);
        enemies.enemyContainer = Make.Object("EnemyContainer", enemies.transform).transform;
        enemies.monstersContainer = Make.Object("MonsterContainer", enemies.transform).transform;
        enemies.monsterStartSpawnPosition = Make.Object("MonsterSpawn", enemies.transform).transform;
        enemies.EnemyAvatars = new List<Sprite>();
        enemies.EnemyTextures = new List<Texture>();
        for (int i = 0; i < 8; i++)
        {
            enemies.EnemyAvatars.Add(new Sprite { name = "avatar" + i });
            enemies.EnemyTextures.Add(new Texture { name = "avatar" + i });
        }
        enemies.Enemys = new GameObject[4];
        for (int id = 0; id < 4; id++)
        {
            GameObject car = BuildCar("Enemy" + id, "Car", prefabs, false);
            car.AddComponent<CarAIControl>().enabled = false;
            Make.Add<MeshRenderer>("Body", car.transform);
            for (int w = 0; w < 4; w++) Make.Add<WheelCollider>("Wheel" + w, car.transform);
            Enemy enemy = car.AddComponent<Enemy>();
            enemy.explosion = explosion;
            enemy.avatarMeshRenderer = Make.Add<MeshRenderer>("Avatar", car.transform);
            enemy.avatarTransform = enemy.avatarMeshRenderer.transform;
            enemy.healthSliderTransform = Make.Object("HealthBar", car.transform).transform;
            Make.Slider("Bar", enemy.healthSliderTransform).value = 1f;
            enemy.nameText = Make.Text("Name", car.transform);
            enemy.tempTarget = Make.Object("BackTarget", car.transform).transform;
            enemies.Enemys[id] = car;
        }
        enemies.Monsters = new[]
        {
            new MonsterInfo { monsterObject = BuildMonster("Zilla", MonsterType.Zilla, 3f, 20000f, 12f, prefabs), attackClip = new AnimationClip { length = 2f } },
            new MonsterInfo { monsterObject = BuildMonster("Kong", MonsterType.Kong, 3f, 20000f, 6f, prefabs), attackClip = new AnimationClip { length = 2f } },
            new MonsterInfo { monsterObject = BuildMonster("Zombie", MonsterType.Zombie, 1f, 80f, 3f, prefabs), attackClip = new AnimationClip { length = 1f }, maxCount = 6, countSpawnAtOneTime = 3 },
        };
        return enemies;
    }

    static GameObject BuildMonster(string name, MonsterType type, float radius, float mass, float attackRadius, Transform prefabs)
    {
        GameObject monster = Make.Object(name, prefabs, false);
        monster.tag = "Monster";
        monster.layer = LayerMask.NameToLayer("Monster");
        Monster script = monster.AddComponent<Monster>();
        script.monsterType = type;
        script.attackRadius = attackRadius;
        script.speed = type == MonsterType.Zombie ? 4f : 6f;
        monster.AddComponent<Animator>();
        Rigidbody body = monster.AddComponent<Rigidbody>();
        body.isKinematic = true;
        body.mass = mass;
        monster.AddComponent<NavMeshAgent>();
        monster.AddComponent<SphereCollider>().radius = radius;
        return monster;
    }
}
