/*
 * Holds the number a die face reports to DieOutcome's upward raycast.
 */
using UnityEngine;

public class DieValue : MonoBehaviour
{
	public int value;
}
