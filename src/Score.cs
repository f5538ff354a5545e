/*
 * Keeps a running score reached through the static instance, which the most recently awoken Score
 * overwrites.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public static Score instance;

	[HideInInspector]
	public int score;
	
	private void Awake(){
		instance = this;
	}

	private void Start(){
		AddScore (0);
	}
		
	public void AddScore(int value){
		score += value;

	}



}
