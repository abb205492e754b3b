/*
 * Publishes the most recently enabled instance through Static and holds the in-game score.
 */
using UnityEngine;

public class InGameUIController : MonoBehaviour {

	public static InGameUIController Static;
	public int inGameScoreCount;

	void OnEnable()
	{
		Static = this;
	}
}
