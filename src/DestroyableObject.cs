/*
 * Breaks an object apart when any collider enters its trigger. It disables every child collider,
 * asks CubeManager to spawn the buildXYZ cube grid at its position, and hides every child mesh.
 * The break sound plays only when the intruder is tagged Player.
 */
using UnityEngine;

public class DestroyableObject : MonoBehaviour {
	public CubeManager.Bulidxyz buildXYZ;

	private Collider[] tempColliders;
	private MeshRenderer[] tempMeshs;
    
	void Awake() {
        
    }

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			Destoy(true);
		}
		else {
			Destoy();
		}
	}

	private void Destoy(bool isPlayerAreDestroyer = false) {
		tempColliders = gameObject.GetComponentsInChildren<Collider>();
		for (int x = 0; x < tempColliders.Length; x++) {
			tempColliders[x].enabled = false;
		}

		CubeManager.Instance.CreateCube(gameObject.transform.position, buildXYZ);

		tempMeshs = gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int x = 0; x < tempMeshs.Length; x++) {
			tempMeshs[x].enabled = false;
		}

		if (isPlayerAreDestroyer) {
			GameController.instance.audioManager.PlayObjectBreakSound();
		}
	}
}
