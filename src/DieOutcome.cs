/*
 * Each frame, reads the die's current face by casting a ray straight up from the die and taking
 * the DieValue of the collider it hits. This happens only while GameManagement reports that no
 * roll is in progress.
 */
using UnityEngine;

public class DieOutcome : MonoBehaviour
{
	public GameObject GameManager;
	public int currentValue;
	public bool NewTurn;
	/// <summary>
	/// A value of -1 sets every bit, so the ray tests all layers unless the inspector narrows it.
	/// </summary>
	public LayerMask ColliderLayer = -1;

	private Rigidbody rbody;

	private void Start ()
	{
		rbody = GetComponent<Rigidbody> ();
		NewTurn = false;
	}

	private void Update ()
	{
		RaycastHit hit;

		if (Physics.Raycast (transform.position, Vector3.up, out hit, Mathf.Infinity, ColliderLayer))
		{
			if (GameManager.GetComponent<GameManagement> ().rollingDie == false)
			{
				currentValue = hit.collider.GetComponent<DieValue> ().value;
			}
		}
	}
}
