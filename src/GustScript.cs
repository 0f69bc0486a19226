/*
 * Adds no behaviour: both Start and Update have empty bodies.
 */
using UnityEngine;

public class GustScript : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}
}
