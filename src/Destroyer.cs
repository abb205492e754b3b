/*
 * When the object leaves every camera's view, it adds 20 points and is destroyed four seconds
 * later.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnBecameInvisible () {
        if(InGameUIController.Static)
            InGameUIController.Static.inGameScoreCount += 20;
        Destroy(this.gameObject, 4);
	}
}
