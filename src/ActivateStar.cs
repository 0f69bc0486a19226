/*
 * Each frame, shows the star only while PlayerScript.currentPlayer on the game manager equals
 * thisPlayer, and hides it otherwise.
 */
using UnityEngine;

public class ActivateStar : MonoBehaviour
{
	public GameObject star;
	public GameObject gameManager;
	public int thisPlayer;

    private void Update ()
    {
		if (gameManager.GetComponent<PlayerScript> ().currentPlayer == thisPlayer)
		{
			star.gameObject.SetActive (true);
		}
		else
		{
			star.gameObject.SetActive (false);
		}
	}
}
