/*
 * Moves the player along z each frame and ends the game once an Obstacle-tagged object lies within
 * one unit. Start clears the shared dead flag, starts the game and raises CreateNewWay.
 */
using UnityEngine;
using System;
using System.Linq;

public class PlayerController : MonoBehaviour {

	public static bool isPlayerDead;
	public static event EventHandler CreateNewWay;
	public float speed = 10;

	void Start()
	{
		isPlayerDead = false;
		GameController.Static.ON_GAME_Start();
		CreateNewWay(this, EventArgs.Empty);
	}

	void Update()
	{
		if (isPlayerDead)
			return;
		transform.position += new Vector3(0, 0, speed * Time.deltaTime);
		if (!GameObject.FindGameObjectsWithTag("Obstacle").Any(o => Math.Abs(o.transform.position.z - transform.position.z) < 1))
			return;
		isPlayerDead = true;
		GameController.Static.ON_GAME_END();
	}
}
