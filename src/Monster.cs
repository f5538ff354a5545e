/*
 * Drives a monster with a NavMeshAgent toward a racer from GameController.racers, chosen as the
 * nearest or at random depending on isGetClosestEnemy. The target is re-chosen every timeToHit
 * seconds and after each attack. Inside attackRadius it strikes by type: Kong stops, Zilla is
 * pushed forward as a physics body, and Zombie raycasts for a car and deals damage. The attack
 * ends after the current MonsterInfo's clip length. A zombie struck by a fast car bursts into
 * cubes and lowers the spawn count.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Vehicles.Car;

public class Monster : MonoBehaviour {
	public MonsterType monsterType;

	public float speed = 10;
	public float angularSpeed = 260f;
	private Animator anim;
	public Transform target;
	/// <summary>
	/// This cached copy, filled in Awake, hides the inherited transform property.
	/// </summary>
	private Transform transform;
	private Rigidbody rigidbody;
	private NavMeshAgent agent;
	private float timer;
	private Transform tempTransform;
	private bool isAttack;
	public float attackRadius = 20f;
	private float attackForce = 5000000;
	public int damage = 30;
	public float timeToHit = 20;
	private Vector3 offset = new Vector3(-2f, 0, -2f);

	public bool isGetClosestEnemy = true;

	private void Awake() {
		anim = GetComponent<Animator>();
		transform = GetComponent<Transform>();
		rigidbody = GetComponent<Rigidbody>();
		agent = GetComponent<NavMeshAgent>();
	}

	private void Start() {
		SetRandomEnemy();
		if(monsterType != MonsterType.Zombie) {
			// Damage rises by raceId for every type except zombies, and speed rises by half of
			// raceId, so race 4 adds 2 to speed.
			damage += PlayerData.instance.raceId;
		}
		speed += PlayerData.instance.raceId / 2f;
		agent.speed = speed;
		agent.angularSpeed = angularSpeed;
        PlayStartSound();
    }

    private void PlayStartSound() {
        switch (monsterType) {
            case MonsterType.Zilla:
                GameController.instance.audioManager.PlayZillaStartSound();
                break;
            case MonsterType.Kong:
                GameController.instance.audioManager.PlayKongStartSound();
                break;
            default:
                break;
        }
    }

    private void SetRandomEnemy() {
		// With no racer left the monster keeps the target it has, or none.
		if (GameController.instance.racers.Count == 0) return;
		tempTransform = transform;
		while (tempTransform == transform) {
			tempTransform = GameController.instance.racers[Random.Range(0, GameController.instance.racers.Count)].transform;
		}
		target = tempTransform;
		anim.SetBool("isRun", true);
		agent.SetDestination(target.position);
	}

	private void SetClosestEnemy() {
		// Distances of 999 or more never win, so when every racer is that far away, index 0 is
		// used.
		float closestDistance = 999;
		float distance;
		int closestIndex = 0;
		for (int index = 0; index < GameController.instance.racers.Count; index++) {
			distance = (transform.position - GameController.instance.racers[index].transform.position).magnitude;
			if (distance < closestDistance) {
				closestDistance = distance;
				closestIndex = index;
			}
		}
		if (GameController.instance.racers.Count > 0) {
			target = GameController.instance.racers[closestIndex].transform;
		}
		anim.SetBool("isRun", true);
		// With no racers and no earlier target there is nowhere to go.
		if (target) {
			agent.SetDestination(target.position);
		}
	}
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Attacks also reset this timer, so retargeting waits a full timeToHit after each attack.
		if(timer >= timeToHit) {
			timer = 0;
			if (isGetClosestEnemy) {
				SetClosestEnemy();
			}
			else {
				SetRandomEnemy();
			}
		}

		if (target) {
			if ((target.position - transform.position).magnitude <= attackRadius) {
				// isAttack blocks a second attack and any path updates until SetDeactiveAttack
				// runs.
				if (!isAttack) {
					isAttack = true;
					// The duration comes from the MonsterInfo chosen for the current race.
					Invoke("SetDeactiveAttack", GameController.instance.enemys.Monsters[GameController.instance.enemys.curMonsterId].attackClip.length);
					anim.SetBool("isAttack", true);
					Attack();
					timer = 0;
					PlayAttackSound();
				}
			}
			else if(!isAttack) {
				agent.SetDestination(target.position);
			}

		}

	}

	private void PlayAttackSound() {
        switch (monsterType) {
            case MonsterType.Zilla:
                // Each attack sound receives the monster's distance to the player car.
                GameController.instance.audioManager.PlayZillaAttackSound((transform.position - GameController.instance.playerControl.transform.position).magnitude);
                break;
            case MonsterType.Kong:
                GameController.instance.audioManager.PlayKongAttackSound((transform.position - GameController.instance.playerControl.transform.position).magnitude);
                break;
            case MonsterType.Zombie:
                GameController.instance.audioManager.PlayZombieAttackSound((transform.position - GameController.instance.playerControl.transform.position).magnitude);
                break;
            default:
                break;
        }
    }

    void SetDeactiveAttack() {
		// Puts the body back to kinematic, ending the physics push that Zilla's Attack allows.
		rigidbody.isKinematic = true;
		isAttack = false;
		anim.SetBool("isAttack", false);
		if (isGetClosestEnemy) {
			SetClosestEnemy();
		}
		else {
			SetRandomEnemy();
		}
	}

	void Attack() {
		transform.LookAt(target);
		switch (monsterType) {
			case MonsterType.Kong:
				// Kong halts by making its own position the agent's destination.
				agent.SetDestination(transform.position);
				break;
			case MonsterType.Zilla:
				rigidbody.isKinematic = false;
				rigidbody.AddForce(transform.forward * attackForce);
				break;
			case MonsterType.Zombie:
				if (Physics.Raycast(transform.position + Vector3.up, transform.forward, out RaycastHit hit, attackRadius, 1 << LayerMask.NameToLayer("Car"))) {
					// The car hit must have CarParameters on itself or a parent. Damage is applied
					// as negative health.
					hit.collider.GetComponentInParent<CarParameters>().AddHealth(-damage);
				}
                break;
			default:
				break;
		}
	}

	void OnCollisionEnter(Collision info) {
		if(monsterType == MonsterType.Zombie) {
			if(info.collider.CompareTag("Car") || info.collider.CompareTag("Player")) {
				if (!info.collider.isTrigger) {
					// Only a solid Car or Player collider moving faster than 7 units per second
					// destroys a zombie. Its rigidbody is found on the collider's parent chain.
					if (info.collider.GetComponentInParent<Rigidbody>().velocity.magnitude > 7f) {
						// Leaves 12 cubes in a 2 by 3 by 2 block, shifted by offset.
						CubeManager.Instance.CreateCube(gameObject.transform.position, new CubeManager.Bulidxyz(2, 3, 2, offset));
						// Lowering the count lets the spawn coroutine replace this zombie later.
						GameController.instance.enemys.AddCurCountMonsters(-1);
						Destroy(gameObject);
					}
				}
			}
		}
	}
}
