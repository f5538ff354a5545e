/*
 * Drives an AI opponent car. It chases another racer through CarAIControl, backs off for a few
 * seconds when a ray sees a car, obstacle or monster ahead, and retargets after
 * maxTimeWithoutContact seconds. OnEnable resets the car to attacking and scales health and
 * handling by the race number. Death stops the car and removes it from GameController.racers so a
 * win can be checked. Each frame also turns the avatar and points the health bar at the main
 * camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class Enemy : MonoBehaviour, CarControl {
	private CarAIControl aiControl;
	private CarController carControl;
	private Collider[] colliders;
	private WheelCollider[] wheelColliders;
	[HideInInspector]
	public Slider healthSlider;
	public GameObject explosion;
	private new Rigidbody rigidbody;
	/// <summary>
	/// This cached copy, filled in Awake, hides the inherited transform property.
	/// </summary>
	private Transform transform;
	public Transform tempTarget;
	private Transform tempTransform;
	private GameObject spawnedExplosion;
	private MeshRenderer[] meshR;
	private CarParameters carParameters;
	public CarState carState;
	[HideInInspector]
	public bool isWait;
	private RaycastHit hit;
	private float timer;
	private Vector3 tempRotation;
    private CarController m_carController;

    private int maxHealth = 100;
    public float timeToWait = 5f;
    private int _racerId;
	public MeshRenderer avatarMeshRenderer;

	public Transform avatarTransform;
	public Transform healthSliderTransform;
	public Text nameText;

	private Transform cameraTransform;
    private float maxTimeWithoutContact = 9f;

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

    void Awake() {
        carParameters = GetComponent<CarParameters>();
        aiControl = GetComponent<CarAIControl>();
        carControl = GetComponent<CarController>();
        colliders = GetComponentsInChildren<Collider>();
        wheelColliders = GetComponentsInChildren<WheelCollider>();
        rigidbody = GetComponent<Rigidbody>();
        transform = GetComponent<Transform>();
        meshR = GetComponentsInChildren<MeshRenderer>();
        m_carController = GetComponent<CarController>();

        // healthSliderTransform must be assigned before Awake, because the slider is looked up
        // beneath it.
        healthSlider = healthSliderTransform.GetComponentInChildren<Slider>();
    }

    private void SetRandomEnemy() {
		tempTransform = transform;
		// Draws until it gets a racer other than itself; a car left alone keeps itself.
		while (tempTransform == transform && GameController.instance.racers.Count > 1) {
			tempTransform = GameController.instance.racers[Random.Range(0, GameController.instance.racers.Count)].transform;
		}
		aiControl.m_Target = tempTransform;
		// Clearing isWait and IsNeedBreak here is what ends a Wait that scheduled this call.
		isWait = false;
		aiControl.IsNeedBreak = false;
	}

	void OnEnable() {
        // When the player's selected car id is 3, enemies get a smaller steer angle and set helper
        // and traction values; upgrades are then added on top.
        if(PlayerData.instance.selectedCarId == 3) {
            SetKartParams();
        }
        AddUpgrades();
        SetCollidersLayer(LayerMask.NameToLayer("Car"));
		carControl.enabled = true;
		aiControl.enabled = true;
		SetMeshColor(Color.white);
		SetRandomEnemy();
		carState = CarState.Attack;
	}

    private void SetKartParams() {
        m_carController.m_MaximumSteerAngle = 15;
        m_carController.m_SteerHelper = .75f;
        m_carController.m_TractionControl = .9f;
    }

    void AddUpgrades() {
        // Health is healthSteps[car] * raceId plus the car's base maxHealth. For example, a step
        // of 20, raceId 3 and a base of 100 give 160.
        carParameters.SetHealth(GameController.instance.healthSteps[PlayerData.instance.selectedCarId] * PlayerData.instance.raceId + (int)PlayerData.instance.cars[PlayerData.instance.selectedCarId].maxHealth);
        // These add to the current values, so every OnEnable of the same object raises them again.
        m_carController.m_Topspeed += PlayerData.instance.raceId;
        m_carController.m_Downforce += PlayerData.instance.raceId;
        m_carController.m_SteerHelper += (PlayerData.instance.raceId * 0.01f);
    }

    /// <summary>
    /// The car is removed from racers before CheckWin, so a player left alone counts as the winner.
    /// Setting enabled to false stops Update, which ends the raycast and retarget logic.
    /// </summary>
    public void Death() {
        Debug.Log("death");
		GameController.instance.audioManager.PlayExplosionSound();
		Explosion();
        carControl.enabled = false;
        aiControl.enabled = false;
        SetMeshColor(Color.gray);
		// Mass drops by 40 percent for the wreck.
		rigidbody.mass *= 0.6f;
        for(int x = 0; x < wheelColliders.Length; x++) {
            wheelColliders[x].motorTorque = 0;
            wheelColliders[x].steerAngle = 0;
            wheelColliders[x].brakeTorque = 10;
        }
        GetComponent<ApplyDamage>().enabled = false;
		GameController.instance.racers.Remove(carParameters);
		GameController.instance.CheckWin();
		avatarMeshRenderer.enabled = false;
		nameText.gameObject.SetActive(false);
		healthSliderTransform.gameObject.SetActive(false);
		enabled = false;
	}

	private void Explosion() {
		spawnedExplosion = Instantiate(explosion, transform.position + Vector3.up, transform.rotation, transform);
	}

    private void DeactivateObject() {
        Destroy(spawnedExplosion);
        gameObject.SetActive(false);
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
    }

	public void SetCollidersLayer(int layer) {
		if (colliders != null) {
			for (int x = 0; x < colliders.Length; x++) {
				colliders[x].gameObject.layer = layer;
			}
		}
	}

	private void SetMeshColor(Color c) {
		for (int x = 0; x < meshR.Length; x++) {
			meshR[x].material.color = c;
		}
	}

	/// <summary>
	/// The isWait guard keeps repeated hits from restarting the wait. The delay comes from the
	/// parameter, not the timeToWait field.
	/// </summary>
	public void Wait(float timeToWait = 4) {
		if (!isWait) {
			timer = 0;
			isWait = true;
			aiControl.IsNeedBreak = true;
			// Steers toward a point 10 units behind the car with braking requested. tempTarget
			// must be assigned.
			tempTarget.position = transform.position - transform.forward * 10f;
			aiControl.m_Target = tempTarget;
			Invoke("SetRandomEnemy", timeToWait);
		}
	}

	private void Update() {
		// Both Wait and the periodic retarget reset this timer.
		timer += Time.deltaTime;
		
		Debug.DrawRay(transform.position + Vector3.up + transform.forward, transform.forward * 6f);
		
        // The ray starts one unit up and one unit ahead of the car and reaches 6 units. Trigger
        // colliders are ignored, so only solid colliders on the three layers cause a Wait.
        if (Physics.Raycast(transform.position + Vector3.up + transform.forward, transform.forward, out hit, 6f, ((1 << LayerMask.NameToLayer("Car")) | (1 << LayerMask.NameToLayer("Obstacle")) | (1 << LayerMask.NameToLayer("Monster"))), QueryTriggerInteraction.Ignore)) {
            Wait(4f);
        }

		// While no wait is running, a new target is drawn every 9 seconds.
		if(timer >= maxTimeWithoutContact && !isWait) {
			timer = 0;
			SetRandomEnemy();
		}

		tempRotation = avatarTransform.localEulerAngles;
		// Local yaw becomes -180 minus the car's yaw. For a car yaw of 90 this gives -270, and 90
		// + (-270) = -180, so the car's turning is cancelled out.
		tempRotation.y = -180 - transform.eulerAngles.y;
		avatarTransform.localEulerAngles = tempRotation;

		// Camera.main is looked up once and then cached.
		if(cameraTransform == null) {
			cameraTransform = Camera.main.transform;
		}

		healthSliderTransform.LookAt(cameraTransform);
    }
}
