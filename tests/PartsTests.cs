using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

/// <summary>
/// Parts that the editor or other scripts use, each set up as its scene would hold it.
/// </summary>
public class PartsTests : GameTest
{
    /// <summary>
    /// An object that wakes only when the test switches it on, after its fields are set.
    /// </summary>
    static GameObject Asleep(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.SetParent(parent);
        return go;
    }

    static void CallContextMenu(object target, string method)
    {
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, null);
    }

    [Fact]
    public void MissionsArePickedDistinctProgressPayAndShowTheirTexts()
    {
        GameObject go = Asleep("Missions");
        MissionsController missions = go.AddComponent<MissionsController>();
        missions.missions = new[] { MissionType.WinRace, MissionType.KillHumans, MissionType.FindCoins, MissionType.DestroyLogs }
            .Select(t => new Mission { missionType = t, possibleCountToWin = new[] { 2, 3 } }).ToArray();
        missions.rewardsAmount = new[] { 100, 250 };
        go.SetActive(true);
        Do("wait 0.02");
        Assert.Equal(3, missions.selectedMissions.Select(m => m.missionType).Distinct().Count());
        MissionType first = missions.selectedMissions[0].missionType;
        for (int i = 0; i < missions.neededCountToComplete[0]; i++) missions.AddMissionProgress(first);
        missions.CheckComplitedMissions();
        Assert.Equal(new[] { true, false, false }, missions.completedTrigger);
        Assert.Equal(missions.rewardsAmount[missions.missionLevels[0]], Data.gold);

        MissionsInfo info = Asleep("Info").AddComponent<MissionsInfo>();
        Text full = Make.Text("Full", null), counter = Make.Text("Counter", null);
        info.fullMissionsTexts = new[] { new TextArray { texts = new[] { full } } };
        info.shortMissionsTexts = new TextArray[0];
        info.countersTexts = new[] { new TextArray { texts = new[] { counter } } };
        info.SetMissionTexts(0, "Kill * humans", 5, "Kill");
        info.SetMissionTexts(3, "ignored", 1, "ignored");
        Assert.Equal("Kill 5 humans", full.text);
        info.SetMissionCounterText(0, 2, 5);
        Assert.Equal("2/5", counter.text);
        info.SetMissionCounterText(0, 5, 5);
        Assert.Equal("done!", counter.text);
        Assert.Equal(Color.green, counter.color);
    }

    [Fact]
    public void ScoreAddsAndLoseMenuShowsRewardOrNone()
    {
        Score score = new GameObject("Score").AddComponent<Score>();
        Do("wait 0.02");
        score.AddScore(7);
        Assert.Equal(7, Score.instance.score);
        LoseMenu lose = new GameObject("Lose").AddComponent<LoseMenu>();
        lose.goodRewardGOs = new[] { Asleep("Good0"), Asleep("Good1") };
        lose.badRewardGOs = new[] { Asleep("Bad0"), Asleep("Bad1") };
        lose.rewTexts = new[] { Make.Text("Reward0", null), Make.Text("Reward1", null) };
        lose.SetRewards(0, true, 50);
        lose.SetRewards(1, false, 50);
        Assert.True(lose.goodRewardGOs[0].activeSelf && lose.badRewardGOs[1].activeSelf);
        Assert.False(lose.goodRewardGOs[1].activeSelf || lose.badRewardGOs[0].activeSelf);
        Assert.Equal("50", lose.rewTexts[0].text);
    }

    [Fact]
    public void CrowdsKeepTheirChosenOnesMovingInTurn()
    {
        GameObject go = Asleep("Crowds");
        CrowdsMover crowds = go.AddComponent<CrowdsMover>();
        crowds.crowdsTransform = Enumerable.Range(0, 12).Select(i => new GameObject("Crowd" + i).transform).ToList();
        List<Transform> all = crowds.crowdsTransform.ToList();
        crowds.deltaV3 = Vector3.up;
        go.SetActive(true);
        Assert.InRange(crowds.crowdsTransform.Count, 1, 11);
        Assert.All(all, t => Assert.Equal(crowds.crowdsTransform.Contains(t), t.gameObject.activeSelf));
        Do("wait 0.02");
        Assert.Equal(1f, crowds.crowdsTransform[0].position.y);
        if (crowds.crowdsTransform.Count > 1) Assert.Equal(-1f, crowds.crowdsTransform[1].position.y);
        Do("wait 0.5");
        Assert.Equal(0f, crowds.crowdsTransform[0].position.y);
    }

    [Fact]
    public void RotatorsAndCoinsTurnBySpeed()
    {
        Rotator rotator = new GameObject("Rotator").AddComponent<Rotator>();
        RotateCoin coin = new GameObject("Coin").AddComponent<RotateCoin>();
        Do("wait 1");
        Assert.Equal(10f, rotator.transform.localEulerAngles.y, 1);
        Assert.Equal(20f, coin.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void RandomLooksPickFromTheirLists()
    {
        Material[] materials = { new Material { name = "a" }, new Material { name = "b" } };
        GameObject go = Asleep("Decor");
        RandomMaterial randomMaterial = go.AddComponent<RandomMaterial>();
        randomMaterial.materials = materials;
        MeshRenderer[] renderers = { go.AddComponent<MeshRenderer>(), Make.Add<MeshRenderer>("Part", go.transform) };
        RandomMesh randomMesh = go.AddComponent<RandomMesh>();
        randomMesh.meshFilter = go.AddComponent<MeshFilter>();
        randomMesh.meshs = new[] { Make.Mesh("m0"), Make.Mesh("m1") };
        SetHuman human = go.AddComponent<SetHuman>();
        human.materials = materials;
        human.baseMesh = renderers[0];
        human.bonusObjects = new[] { Asleep("Hat", go.transform), Asleep("Cap", go.transform) };
        foreach (GameObject bonus in human.bonusObjects) bonus.AddComponent<MeshRenderer>();
        go.SetActive(true);
        Assert.Contains(renderers[1].sharedMaterial, materials);
        Assert.Contains(randomMesh.meshFilter.sharedMesh, randomMesh.meshs);
        randomMesh.SetMeshById(1);
        Assert.Equal("m1", randomMesh.meshFilter.sharedMesh.name);
        GameObject shown = human.bonusObjects.Single(b => b.activeSelf);
        Assert.Equal(human.baseMesh.material.name, shown.GetComponent<MeshRenderer>().material.name);

        GameObject skinned = Asleep("Skinned");
        skinned.AddComponent<RandomMaterial>().materials = materials;
        skinned.GetComponent<RandomMaterial>().isNeedFindSkinnedMesh = true;
        SkinnedMeshRenderer skin = skinned.AddComponent<SkinnedMeshRenderer>();
        skinned.SetActive(true);
        Assert.Contains(skin.sharedMaterial, materials);
    }

    [Fact]
    public void StartAnimationLeavesOutTheLastTwoClips()
    {
        GameObject go = Asleep("Human");
        Animator animator = go.AddComponent<Animator>();
        animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new AnimationClip[3] };
        go.AddComponent<SetStartAnimation>();
        go.SetActive(true);
        IDictionary<string, object> parameters = (IDictionary<string, object>)typeof(Animator).GetField("parameters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(animator);
        Assert.Equal(0, parameters["idleState"]);
    }

    [Fact]
    public void SpawnPointsPlaceOneOfTheirObjectsOrStayEmpty()
    {
        GameObject prefab = Asleep("Tree");
        GameObject go = Asleep("Spot");
        go.transform.position = new Vector3(3, 0, 4);
        SpawnRandomObject spawn = go.AddComponent<SpawnRandomObject>();
        spawn.objects = new[] { prefab, prefab };
        go.SetActive(true);
        Assert.Equal(new Vector3(3, 0, 4), go.transform.GetChild(0).position);

        GameObject empty = Asleep("EmptySpot");
        SpawnRandomObject optional = empty.AddComponent<SpawnRandomObject>();
        optional.objects = spawn.objects;
        optional.isSpawnForced = false;
        optional.chanceToNotSpawn = 1f;
        empty.AddComponent<SphereCollider>();
        empty.SetActive(true);
        Assert.Equal(0, empty.transform.childCount);
        Assert.False(empty.GetComponent<SphereCollider>().enabled);
    }

    [Fact]
    public void BordersObstaclesAndFlamesSwitchAsTold()
    {
        Block block = new GameObject("Block").AddComponent<Block>();
        block.bordersZLow = Asleep("ZLow");
        block.bordersXLow = Asleep("XLow");
        block.bordersZHeight = Asleep("ZHigh");
        block.bordersXHeight = Asleep("XHigh");
        block.EnabledBordersZLow();
        block.EnabledBordersXHight();
        Assert.True(block.bordersZLow.activeSelf && block.bordersXHeight.activeSelf && !block.bordersXLow.activeSelf);
        block.DisabledAllBorders();
        Assert.False(block.bordersZLow.activeSelf || block.bordersXHeight.activeSelf);

        GameObject go = Asleep("Obstacles");
        ActivateObstacles obstacles = go.AddComponent<ActivateObstacles>();
        obstacles.activateAtStart = true;
        obstacles.chanceToActiveObstacle = 1f;
        obstacles.ObstaclesGroups = new[] { new GameObjectArray { objects = new[] { Asleep("Rock0"), Asleep("Rock1") } } };
        go.SetActive(true);
        Do("wait 0.02");
        Assert.All(obstacles.ObstaclesGroups[0].objects, o => Assert.True(o.activeSelf));

        FlameParticles flames = new GameObject("Flames").AddComponent<FlameParticles>();
        flames.particles = new[] { Make.Add<ParticleSystem>("F0", null), Make.Add<ParticleSystem>("F1", null) };
        flames.Emit(10);
        Assert.All(flames.particles, p => Assert.Equal(10, p.particleCount));
    }

    [Fact]
    public void LevelGridRebuildsItsButtonsFromTheStartId()
    {
        Do("tap Play", "tap Derby", "tap Type0");
        VALRABEX.Template.LevelsGridPopup popup = Get<VALRABEX.Template.LevelsGridPopup>("LevelsPanel");
        popup.startId = 10;
        popup.totalLevels = 2;
        popup.RespawnButtons();
        Transform grid = popup.grid.transform;
        Assert.Equal(2, grid.childCount);
        Assert.Equal("LevelButton11", grid.GetChild(0).name);
        Assert.Equal("1", grid.GetChild(0).GetComponentInChildren<Text>().text);
        Assert.Equal(11, grid.GetChild(1).GetComponent<LevelButton>().id);
        popup.buttonPrefab = null;
        popup.RespawnButtons();
        Assert.Equal(0, grid.childCount);
        Assert.Contains("Error: ", output.ToString());
    }

    [Fact]
    public void EditorHelpersSpawnSwapFindAndCount()
    {
        GameObject circle = new GameObject("Circle");
        CircleSpawn spawn = circle.AddComponent<CircleSpawn>();
        CallContextMenu(spawn, "Spawn");
        CallContextMenu(spawn, "Spawn");
        Assert.Equal(20, circle.transform.childCount);
        for (int i = 0; i < 20; i++) Assert.Equal(5f, circle.transform.GetChild(i).position.magnitude, 3);
        Transform point5 = circle.transform.GetChild(5);
        Assert.Equal("point5", point5.name);
        Assert.Equal(new Vector3(-5, 0, 0), point5.position + point5.forward * (point5.position - new Vector3(-5, 0, 0)).magnitude);

        GameObject skinned = new GameObject("Skinned");
        SkinnedMeshRenderer skin = skinned.AddComponent<SkinnedMeshRenderer>();
        skin.sharedMesh = Make.Mesh("body");
        Material material = skin.sharedMaterial = new Material();
        skinned.AddComponent<ChangeMeshRenderer>().ChangeToMeshRenderer();
        Assert.Null(skinned.GetComponent<SkinnedMeshRenderer>());
        Assert.Same(material, skinned.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Equal("body", skinned.GetComponent<MeshFilter>().sharedMesh.name);

        GameObject root = new GameObject("Root");
        GameObject wheel = Make.Object("Wheel", Make.Object("Car", root.transform).transform);
        wheel.layer = LayerMask.NameToLayer("Wheels");
        LayerFinder finder = root.AddComponent<LayerFinder>();
        finder.NeedLayer = "Wheels";
        CallContextMenu(finder, "Find");
        Assert.Contains("Wheel/Car/Root/", output.ToString());
        finder.NeedLayer = "Nothing";
        CallContextMenu(finder, "Find");
        Assert.Contains("Key \"Nothing\" Not Found", output.ToString());

        root.AddComponent<SpawnLocation>().CalculateObejcts();
        Assert.Contains("\n3\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void ModelSwitchWrapsBothWays()
    {
        GameObject go = new GameObject("Models");
        SetPlayerModel models = go.AddComponent<SetPlayerModel>();
        models.models = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            models.models[i] = Asleep("Model" + i, go.transform);
            models.models[i].AddComponent<VehicleWheelsInfo>();
            RandomMesh mesh = models.models[i].AddComponent<RandomMesh>();
            mesh.meshFilter = models.models[i].AddComponent<MeshFilter>();
            mesh.meshs = new[] { Make.Mesh("m" + i) };
            Make.Add<DamageParticlePlace>("Place" + i, models.models[i].transform);
        }
        Data.selectedCarColorId = 0;
        models.SetPrevModel();
        Assert.Equal(2, models.modelId);
        Assert.True(models.models[2].activeSelf && !models.models[0].activeSelf);
        Assert.Equal("Place2", models.damageParticlePlace.name);
        models.SetNextModel();
        Assert.Equal(0, models.modelId);
        Assert.Same(models.models[0].GetComponent<VehicleWheelsInfo>(), models.wheelsInfo);
    }

    class Limited : MonoBehaviour, ILimitedObject
    {
        public List<string> calls = new List<string>();
        public List<GameObject> listObj { get; set; }
        public void Set() { calls.Add("Set"); }
        public void Set(int _count) { calls.Add("Set" + _count); }
        public void ClearSet() { calls.Add("ClearSet"); }
        public void Spawn() { calls.Add("Spawn"); }
        public void Spawn(int _count) { calls.Add("Spawn" + _count); }
        public void ClearSpawn() { calls.Add("ClearSpawn"); }
    }

    [Fact]
    public void ObjectLimiterForwardsToItsLimitedScript()
    {
        GameObject go = new GameObject("Limiter");
        ObjectLimiter limiter = go.AddComponent<ObjectLimiter>();
        Limited limited = go.AddComponent<Limited>();
        limiter.limitedScript = limited;
        limiter.Set();
        limiter.Set(4);
        limiter.ClearSet();
        limiter.Spawn();
        limiter.Spawn(2);
        limiter.ClearSpawn();
        limiter.listObj = new List<GameObject> { go };
        Assert.Equal(new[] { "Set", "Set4", "ClearSet", "Spawn", "Spawn2", "ClearSpawn" }, limited.calls);
        Assert.Same(limited.listObj, limiter.listObj);
        ObjectLimiter wrong = go.AddComponent<ObjectLimiter>();
        wrong.limitedScript = go.AddComponent<Score>();
        Assert.Throws<InvalidCastException>(() => wrong.Spawn());
    }

    [Fact]
    public void TestCarControlDrivesTheCarFromItsFields()
    {
        GameObject car = Asleep("TestCar");
        car.AddComponent<Rigidbody>().mass = 1000f;
        car.AddComponent<CarController>();
        TestCarUserControl control = car.AddComponent<TestCarUserControl>();
        car.SetActive(true);
        control.v = 1f;
        Do("wait 1");
        Assert.True(car.transform.position.z > 2f);
        Assert.True(control.currentSpeed > 10f);
        control.v = 0;
        control.handbrake = 1f;
        Do("wait 1");
        Assert.True(control.currentSpeed < 1f);
    }
}
