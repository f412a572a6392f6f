/*
 * Registered as a zombie state but adds no behaviour of its own.
 */
using UnityEngine;

public class ZombieReturnState : MonoBehaviour {
    
	void Start () {
		
	}

	void Update () {
		
	}
}
