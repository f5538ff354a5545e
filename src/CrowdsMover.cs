/*
 * Randomly keeps each listed crowd active with chance chanceToActiveCrowd and deactivates and
 * drops the rest. A coroutine then moves even-indexed crowds by deltaV3 and odd ones the opposite
 * way every deltaTime seconds, swapping directions each tick so neighbours bob against each other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CrowdsMover : MonoBehaviour {
	public List<Transform> crowdsTransform;

	public Vector3 deltaV3;

	public float deltaTime = 0.5f;

	public float chanceToActiveCrowd = 0.35f;

	private void Awake(){
		for (int i = 0; i < crowdsTransform.Count; i++) {
			if (Random.value < chanceToActiveCrowd) {
				crowdsTransform [i].gameObject.SetActive (true);
			} else {
                
				crowdsTransform [i].gameObject.SetActive (false);
				crowdsTransform.RemoveAt (i);
				// Step back so the element shifted into slot i by RemoveAt is tested too.
				i--;
			}
		}


	}

	// Use this for initialization
	void Start () {
		StartCoroutine (Move());
			
	}

	IEnumerator Move(){
		WaitForSeconds time = new WaitForSeconds (deltaTime);

		bool isUp = true;
		Vector3 downDeltaV3 = -deltaV3;
		while (enabled) {
			for (int i = 0; i < crowdsTransform.Count; i++) {
				crowdsTransform [i].position += (i%2==0?isUp:!isUp) ? deltaV3 : downDeltaV3;
			}
			isUp = !isUp;

			yield return time;
		}
	}

}
