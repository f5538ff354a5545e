using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class RaceTests : GameTest
{
    static GameController Game { get { return GameController.instance; } }
    static Transform Player { get { return Game.playerControl.transform; } }

    static Enemy Enemy(int racerId)
    {
        return Game.racers.Select(r => r.GetComponent<Enemy>()).First(e => e && e.racerId == racerId);
    }

    /// <summary>
    /// Leaves only the first opponent driving, so that a test can stage a meeting.
    /// </summary>
    static void ParkOtherOpponents()
    {
        for (int id = 2; id <= 8; id++) Enemy(id).gameObject.SetActive(false);
    }

    [Fact]
    public void PlayerGetsTheChosenCarColourAndUpgrades()
    {
        Data.cars[0].upgradesLevels[0] = 2;
        Data.cars[0].upgradesLevels[1] = 2;
        Data.selectedCarColorId = 2;
        StartRace("Type2");
        Assert.True(Object("Model0").activeSelf);
        Assert.Equal("car0color2", Get<MeshFilter>("Model0").sharedMesh.name);
        CarController controller = Player.GetComponent<CarController>();
        Assert.Equal(63f, controller.m_Topspeed);
        Assert.Same(Get<VehicleWheelsInfo>("Model0").wheels, controller.m_WheelColliders);
        Assert.Equal(Object("DamageParticlePlace").transform.position, Player.GetComponent<CarParameters>().damageSmokeParticle.transform.position);
        Player.GetComponent<CarParameters>().AddHealth(-90);
        Assert.Equal(0.5f, Get<Slider>("Racer0Health").value, 3);
    }

    [Fact]
    public void OpponentsGetDistinctNamesAndAvatars()
    {
        StartRace();
        Assert.Equal(9, Game.racers.Count);
        for (int id = 1; id <= 8; id++)
        {
            Assert.Equal(TextOf("Racer" + id + "Name"), Enemy(id).nameText.text);
            Assert.Equal(Get<Image>("Racer" + id + "Avatar").sprite.name, Enemy(id).avatarMeshRenderer.material.mainTexture.name);
        }
        Assert.Equal(8, Enumerable.Range(1, 8).Select(id => TextOf("Racer" + id + "Name")).Distinct().Count());
        Assert.Equal(8, Enumerable.Range(1, 8).Select(id => Get<Image>("Racer" + id + "Avatar").sprite).Distinct().Count());
    }

    [Fact]
    public void CountdownReleasesTheCars()
    {
        StartRace();
        Assert.Equal("3", TextOf("StartTimer"));
        Assert.True(Player.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Enemy(1).enabled);
        Do("wait 3");
        Assert.Equal("START", TextOf("StartTimer"));
        Assert.False(Player.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Enemy(1).enabled && Enemy(1).GetComponent<CarAIControl>().enabled);
        Assert.True(Get<FlameParticles>("Flames").particles[0].isPlaying);
        Do("wait 1");
        Assert.DoesNotContain("StartTimer", Do("show"));
    }

    [Fact]
    public void TutorialPausesTheFirstRaceOnly()
    {
        Do("tap Play", "tap Derby", "tap Type0", "tap LevelButton1", "tap Race", "wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("3", TextOf("StartTimer"));
        Do("tap CloseTutorial");
        Assert.Contains("Tutorial2Text", Do("show"));
        Do("tap CloseTutorial");
        Assert.True(Data.tutorialShow);
        Assert.Equal(1, Time.timeScale);
        Do("tap Pause", "tap Restart", "wait 0.2");
        Assert.DoesNotContain("CloseTutorial", Do("show"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OnScreenButtonsDriveTheCarAndTheCameraFollows()
    {
        StartRace("Type2");
        ParkOtherOpponents();
        Enemy(1).gameObject.SetActive(false);
        Do("wait 3");
        Vector3 start = Player.position;
        Do("hold Gas 1.5");
        Assert.True(Vector3.Dot(Player.position - start, Player.forward) > 3f);
        Assert.Equal(Player.position - Player.forward * 10f + Vector3.up * 5f, Object("MainCamera").transform.position);
        float yaw = Player.eulerAngles.y;
        Do("hold Left 0.5");
        Assert.True(Mathf.DeltaAngle(yaw, Player.eulerAngles.y) < -5f);
        float speed = Player.GetComponent<CarController>().CurrentSpeed;
        Do("hold Brake 0.5");
        Assert.True(Player.GetComponent<CarController>().CurrentSpeed < speed / 2);
        Do("hold Gas 1", "wait 10");
        Assert.True(Player.GetComponent<CarController>().CurrentSpeed < 2f);
    }

    [Fact]
    public void OpponentChasesBacksOffAndAttacksAgain()
    {
        StartRace("Type2");
        ParkOtherOpponents();
        Do("wait 3");
        Enemy enemy = Enemy(1);
        CarAIControl ai = enemy.GetComponent<CarAIControl>();
        Transform target = ai.m_Target;
        float gap = (enemy.transform.position - target.position).magnitude;
        Do("wait 0.5");
        Assert.True((enemy.transform.position - target.position).magnitude < gap);
        Player.position = enemy.transform.position + enemy.transform.forward * 5f;
        Do("wait 1");
        Assert.True(enemy.isWait && ai.IsNeedBreak);
        Assert.Same(enemy.tempTarget, ai.m_Target);
        Assert.True(Vector3.Dot(enemy.GetComponent<Rigidbody>().velocity, enemy.transform.forward) < 0);
        Player.position += Vector3.up * 100f;
        Do("wait 3.5");
        Assert.False(ai.IsNeedBreak);
        Assert.Contains(ai.m_Target.GetComponent<CarParameters>(), Game.racers);
        Assert.NotSame(enemy.transform, ai.m_Target);
    }

    [Fact]
    public void CrashCostsBothCarsHealthByTheImpact()
    {
        StartRace("Type2");
        ParkOtherOpponents();
        Do("wait 3");
        Enemy enemy = Enemy(1);
        enemy.transform.position = Player.position + Player.forward * 4.3f;
        enemy.transform.rotation = Quaternion.LookRotation(-Player.forward);
        Player.GetComponent<Rigidbody>().velocity = Player.forward * 10f;
        enemy.GetComponent<Rigidbody>().velocity = -Player.forward * 10f;
        Do("wait 0.02");
        Assert.Equal(120f / 140f, Get<Slider>("Racer0Health").value, 3);
        Assert.Equal(120f / 140f, Get<Slider>("Racer1Health").value, 3);
        Assert.Equal(120f / 140f, enemy.healthSlider.value, 3);
        Assert.Contains("Sound: object_break", output.ToString());
    }

    [Fact]
    public void SmokeThenFireAsHealthFalls()
    {
        StartRace("Type2");
        CarParameters car = Player.GetComponent<CarParameters>();
        car.AddHealth(-80);
        Assert.True(car.damageSmokeParticle.isPlaying);
        Assert.False(car.damageFireParticle.isPlaying);
        car.AddHealth(-40);
        Assert.True(car.damageFireParticle.isPlaying);
    }

    [Fact]
    public void OpponentsDieOnceAndTheLonePlayerWins()
    {
        StartRace("Type2");
        Do("wait 3");
        Enemy first = Enemy(1);
        first.GetComponent<CarParameters>().AddHealth(-1000);
        first.GetComponent<CarParameters>().AddHealth(-1000);
        Assert.Equal(8, Game.racers.Count);
        Assert.False(first.enabled || first.GetComponent<CarAIControl>().enabled);
        Assert.Equal(Color.gray, first.GetComponentInChildren<MeshRenderer>().material.color);
        foreach (CarParameters racer in Game.racers.Skip(1).ToArray()) racer.AddHealth(-1000);
        Assert.Equal(8, output.ToString().Split('\n').Count(l => l.Trim() == "death"));
        Assert.Single(Game.racers);
        Assert.DoesNotContain("Racer1Name", Do("show"));
        Assert.Equal("Your reward: 120", TextOf("WinReward"));
        Assert.Equal(120, Data.gold);
        Assert.Equal(1, Data.countPossibleRaces[2]);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Contains("Rate us: prompt shown", output.ToString());
        Do("tap NextLevel", "wait 0.2");
        Assert.Equal(1, Data.raceId);
        Assert.StartsWith("scene: game", Do("show"));
        Restart();
        Assert.Equal(120, Data.gold);
        Assert.Equal(1, Data.countPossibleRaces[2]);
        Assert.Equal(1, Data.raceCounts);
    }

    [Fact]
    public void PlayerAtZeroLosesAndTheCameraStopsWhileTheLastOpponentDrivesOn()
    {
        StartRace("Type2");
        Do("wait 3", "wait 0.5");
        for (int id = 2; id <= 8; id++) Enemy(id).GetComponent<CarParameters>().AddHealth(-1000);
        Player.GetComponent<CarParameters>().AddHealth(-1000);
        Assert.Equal(Enemy(1).GetComponent<CarParameters>(), Game.racers.Single());
        Assert.Equal("Your reward: 60", TextOf("LoseReward"));
        Assert.Equal(60, Data.gold);
        Assert.Null(Game.carCamera.playerCar);
        Assert.Contains("Sound: final", output.ToString());
        Vector3 camera = Object("MainCamera").transform.position;
        Do("wait 20");
        Assert.Equal(camera, Object("MainCamera").transform.position);
        Assert.Contains("button Restart", Do("show"));
    }

    [Fact]
    public void PauseStopsTheRaceAndHomeReturnsToTheMenu()
    {
        StartRace();
        Do("tap Pause", "wait 2");
        Assert.Equal("3", Game.gameMenu.startTimerText.text);
        Do("tap Continue", "wait 1.1");
        Assert.Equal("2", TextOf("StartTimer"));
        Do("tap Pause", "tap Home", "wait 0.2");
        Assert.StartsWith("scene: menu", Do("show"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ZillaChasesAndHitsForItsDamage()
    {
        StartRace("Type3");
        Monster zilla = UnityEngine.Object.FindObjectsOfType<Monster>().Single();
        Assert.False(zilla.enabled);
        Do("wait 3");
        Assert.Contains(zilla.target.GetComponent<CarParameters>(), Game.racers);
        Assert.Contains("Sound: zilla_start", output.ToString());
        zilla.transform.position = Player.position + Player.forward * 4.5f;
        Do("wait 0.02");
        Assert.Equal(0.7f, Get<Slider>("Racer0Health").value, 3);
        Do("wait 3");
        Assert.Contains("Sound: zilla_attack", output.ToString());
    }

    [Fact]
    public void ZombiesBiteAreSmashedIntoCubesAndComeBack()
    {
        StartRace("Type5");
        ParkOtherOpponents();
        Enemy(1).gameObject.SetActive(false);
        Monster[] zombies = UnityEngine.Object.FindObjectsOfType<Monster>();
        Assert.Equal(3, zombies.Length);
        Do("wait 3");
        Monster zombie = zombies[0];
        zombie.target = Player;
        Player.position = zombie.transform.position - Vector3.right * 2.5f;
        Do("wait 0.04");
        Assert.Equal(0.7f, Get<Slider>("Racer0Health").value, 3);
        Player.position = zombie.transform.position - Vector3.right * 3.1f;
        Player.rotation = Quaternion.LookRotation(Vector3.right);
        Player.GetComponent<Rigidbody>().velocity = Vector3.right * 10f;
        Do("wait 0.02");
        Assert.True(zombie == null);
        Assert.Equal(0.7f, Get<Slider>("Racer0Health").value, 3);
        Assert.Equal(12 + 2 * 2, CubeManager.Instance.liveCube.Count);
        Do("wait 5");
        Assert.Equal(5, UnityEngine.Object.FindObjectsOfType<Monster>().Length);
    }

    [Fact]
    public void MonstersGoOnWithoutAnErrorOnceNoRacerIsLeft()
    {
        StartRace("Type5");
        Do("wait 3");
        foreach (CarParameters racer in Game.racers.ToArray()) racer.AddHealth(-1000);
        Assert.Empty(Game.racers);
        Do("wait 60");
        Assert.Empty(Engine.errors);
        Assert.Equal(6, UnityEngine.Object.FindObjectsOfType<Monster>().Length);
    }

    [Fact]
    public void ObstaclesBreakIntoPooledCubes()
    {
        StartRace("Type0");
        DestroyableObject obstacle = UnityEngine.Object.FindObjectsOfType<DestroyableObject>().First();
        Player.position = obstacle.transform.position;
        Do("wait 0.02");
        Assert.False(obstacle.GetComponent<SphereCollider>().enabled);
        Assert.False(obstacle.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(2, CubeManager.Instance.liveCube.Count);
        Assert.Contains("Sound: object_break", output.ToString());
        GameObject cube = CubeManager.Instance.liveCube[0];
        Do("wait 3.1");
        Assert.Empty(CubeManager.Instance.liveCube);
        Assert.False(cube.activeSelf);
        CubeManager.Instance.CreateCube(Vector3.zero, new CubeManager.Bulidxyz(1, 1, 1, Vector3.zero));
        Assert.Single(CubeManager.Instance.UnActiveCube);
        Assert.True(CubeManager.Instance.liveCube[0].activeSelf);
        Assert.Equal(new Vector3(1, 1, 1), CubeManager.Instance.liveCube[0].transform.position);
    }

    [Fact]
    public void SoundsPlayByNameAndFadeWithDistance()
    {
        StartRace("Type2");
        Assert.Contains("Sound: ingame music", output.ToString());
        Game.audioManager.PlayZillaAttackSound(10f);
        Assert.Equal(0.75f, Game.audioManager.monsterAudioSource.volume);
        Game.audioManager.PlayKongAttackSound(50f);
        Assert.DoesNotContain("kong_attack", output.ToString());
        Do("wait 0.5");
        Assert.Contains("Sound: kong_attack", output.ToString());
        Assert.Equal(0f, Game.audioManager.monsterAudioSource.volume);
    }
}
