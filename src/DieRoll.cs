/*
 * When RollDie is called, throws the die with a random position, spin and force, then times the
 * roll in Update. After timeValue seconds it ends GameManagement's rolling phase and moves the die
 * back to its start. After transTimerValue seconds it stops timing and sets
 * GameManagement.transitioning.
 */
using System;
using UnityEngine;

public class DieRoll : MonoBehaviour
{
	public Camera dieCamera;
	public ForceMode forceMode;
	public float forceAmount = 10f;
	public float torqueAmount = 10f;

	public float timeValue = 4f;
	public float transTimerValue = 6f;
    public float timer;
	public float transTimer;
	public GameObject gameManager;

	private Rigidbody rbody;
	private Vector3 startingPosition;
	private bool rolling;
	/// <summary>
	/// RollDie clears this flag, and within this class only Start sets it true, so rolling again
	/// depends on another object re-enabling it.
	/// </summary>
	public bool canRoll;

	private void Start ()
	{
		rbody = GetComponent<Rigidbody> ();
		timer = timeValue;
		transTimer = transTimerValue;
		rolling = false;
		canRoll = true;

		startingPosition = transform.position;
	}

	private void Update ()
	{
		if (rolling)
		{
			GetComponent<DieOutcome> ().NewTurn = true;
			timer -= Time.deltaTime;
			transTimer -= Time.deltaTime;
			// With the defaults of 4 and 6, this fires at 4 s and resets timer to 4. transTimer
			// then reaches zero at 6 s and ends the roll before timer could fire again at 8 s.
			if (timer <= 0)
			{
				timer = timeValue;
				gameManager.GetComponent<GameManagement> ().rollingDie = false;
				transform.position = startingPosition;
			}

			if (transTimer <= 0)
			{
				rolling = false;
				gameManager.GetComponent<GameManagement> ().transitioning = true;
				timer = timeValue;
				transTimer = transTimerValue;
			}
		}
	}

	public void RollDie ()
	{
		if (canRoll)
		{
			canRoll = false;
			rolling = true;

			// The integer Range excludes its upper bound, so the x offset runs from -10 to 9; the
			// die is also raised and shifted by 10 units on y and z.
			transform.position = startingPosition + new Vector3 (UnityEngine.Random.Range (-10, 10), 10, 10);
			Vector3 randomDirection = UnityEngine.Random.onUnitSphere;
			Vector3 random = new Vector3 (UnityEngine.Random.Range (-3, 2), UnityEngine.Random.Range (-3, 3), UnityEngine.Random.Range (-3, 3));
			rbody.AddTorque(randomDirection * torqueAmount, forceMode);
			rbody.AddTorque((randomDirection + random) * torqueAmount, forceMode);
			rbody.AddForce (Vector3.back * forceAmount, forceMode);
			rbody.AddForce ((UnityEngine.Random.onUnitSphere) * (forceAmount / 3), forceMode);
			transform.rotation = Quaternion.Euler (15, 15, 15);
		}
	}
}
