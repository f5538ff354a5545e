using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Player car setup, upgrades, death and collision effects.
/// </summary>
public class PlayerCarControl : MonoBehaviour, CarControl
{
    [HideInInspector]
    public Transform transform;
    public SetPlayerModel playerModel;
    [HideInInspector]
    public Transform damageParticlePlaceTransform;

    CarParameters carParameters;
    CarUserControl carUserControl;
    Rigidbody rigidbody;
    CarController m_carController;

    int _racerId;
    public int racerId
    {
        get
        {
            return _racerId;
        }
        set
        {
            _racerId = value;
        }
    }

    public GameObject explosion;
    GameObject spawnedExplosion;
    Vector3 offset = new Vector3(-2, 0, -2);
    GameObject tempGO;

    private void Awake()
    {
        transform = GetComponent<Transform>();
        carParameters = GetComponent<CarParameters>();
        carUserControl = GetComponent<CarUserControl>();
        rigidbody = GetComponent<Rigidbody>();
        m_carController = GetComponent<CarController>();
    }

    private void Start()
    {
        // Stays kinematic until the start countdown ends, so the car cannot move early.
        rigidbody.isKinematic = true;
        GameController.instance.gameMenu.OnStartTimerEnd += () => { rigidbody.isKinematic = false; };

        // Car id 3 gets kart handling, which is applied before the upgrades are added.
        if (PlayerData.instance.selectedCarId == 3)
        {
            SetKartParams();
        }
        AddUpgrades();
    }

    /// <summary>
    /// Upgrade slots: 0 is health, 1 is top speed at +1.5 per level, and 2 is downforce plus steer
    /// helper.
    /// </summary>
    void AddUpgrades()
    {
        // Health is healthStep × level + maxHealth, for example 20 × 3 + 100 = 360.
        carParameters.SetHealth(GameController.instance.healthSteps[PlayerData.instance.selectedCarId] * PlayerData.instance.cars[PlayerData.instance.selectedCarId].upgradesLevels[0] +
            (int)PlayerData.instance.cars[PlayerData.instance.selectedCarId].maxHealth);
        m_carController.m_Topspeed += PlayerData.instance.cars[PlayerData.instance.selectedCarId].upgradesLevels[1] * 1.5f;
        m_carController.m_Downforce += PlayerData.instance.cars[PlayerData.instance.selectedCarId].upgradesLevels[2];

        m_carController.m_SteerHelper += PlayerData.instance.cars[PlayerData.instance.selectedCarId].upgradesLevels[2] * 0.01f;
    }

    void SetKartParams()
    {
        m_carController.m_MaximumSteerAngle = 15;
        m_carController.m_SteerHelper = 0.75f;
        m_carController.m_TractionControl = 0.9f;
    }

    /// <summary>
    /// Must run before the particles are moved, because SetPlayerModel sets
    /// damageParticlePlaceTransform.
    /// </summary>
    public void SpawnPlayer(Transform point)
    {
        transform.position = point.position;
        transform.rotation = point.rotation;

        SetPlayerModel();

        GameController.instance.racers.Add(GetComponent<CarParameters>());

        carParameters.damageSmokeParticle.transform.position = damageParticlePlaceTransform.position;
        carParameters.damageFireParticle.transform.position = damageParticlePlaceTransform.position;
    }
    void SetPlayerModel()
    {
        // May be called before Awake has cached the controller.
        if (!m_carController)
        {
            m_carController = GetComponent<CarController>();
        }

        // The old wheel colliders are disabled before CarController is switched to the new model's
        // wheels.
        SetWheelsActive(false);

        playerModel.SetModel(PlayerData.instance.selectedCarId);
        damageParticlePlaceTransform = playerModel.damageParticlePlace;
        m_carController.m_WheelColliders = playerModel.wheelsInfo.wheels;
        m_carController.m_WheelMeshes = playerModel.wheelsInfo.wheelsModels;
        m_carController.m_WheelEffects = playerModel.wheelsInfo.wheelsEffects;

        SetWheelsActive(true);

        // StartChanges runs after the wheel arrays are replaced.
        m_carController.StartChanges();
    }

    void SetWheelsActive(bool isActive)
    {
        for (int i = 0; i < m_carController.m_WheelColliders.Length; i++)
        {
            m_carController.m_WheelColliders[i].enabled = isActive;
        }
    }

    public void Death()
    {
        Explosion();
        GameController.instance.audioManager.PlayExplosionSound();

        // Lighter mass lets the wreck be pushed around more easily.
        rigidbody.mass *= 0.6f;
        GameController.instance.racers.Remove(carParameters);
        Debug.Log("playerDeath");
        GameController.instance.Lose();
    }

    void Explosion()
    {
        spawnedExplosion = Instantiate(explosion, transform.position + Vector3.up, transform.rotation, transform);
    }

    private void OnCollisionEnter(Collision info)
    {
        tempGO = info.collider.gameObject;

        // Only cars, monsters, obstacles and ground trigger the break sound and the debris cubes.
        if (tempGO.CompareTag("Car")
            || tempGO.layer == LayerMask.NameToLayer("Obstacle")
            || tempGO.layer == LayerMask.NameToLayer("Ground")
            || tempGO.CompareTag("Monster"))
        {
            GameController.instance.audioManager.PlayObjectBreakSound();
            CubeManager.Instance.CreateCube(info.contacts[0].point, new CubeManager.Bulidxyz(1, 2, 1, offset));
        }
    }
}
