/*
 * Handles one square of a board. Start copies the camera from GridHolderScript and the token,
 * animation and dust prefabs from the parent BoardScript. A click during the playing phase places
 * the current player's element token above an empty square of the playable board and starts
 * GameManagement's post-move timer. When a coin lands on the square, it raises dust, plays the
 * element's animation once and clears followCoin.
 */
using UnityEngine;

public class SquareScript : MonoBehaviour
{
    /// <summary>
    /// Element code from PlayerScript: 1 air, 2 earth, 3 fire, 4 water, matching the switches
    /// below.
    /// </summary>
    public int Occupying_Element;
    public bool Is_Occupied;
	public int ThisBoard;

    public GameObject GameManager;
    public Camera cam;

    public GameObject AirToken;
    public GameObject EarthToken;
    public GameObject FireToken;
    public GameObject WaterToken;

    public GameObject AirAnimation;
    public GameObject EarthAnimation;
    public GameObject FireAnimation;
    public GameObject WaterAnimation;

    public GameObject DustEffect;

    private bool playingAnimation;
	public bool animationActive;

    private void Start()
    {
		ThisBoard = GetComponentInParent<BoardScript> ().thisBoard;
        cam = GetComponentInParent<GridHolderScript>().cam;
        Is_Occupied = false;
		animationActive = false;

        AirToken = GetComponentInParent<BoardScript>().AirToken;
        EarthToken = GetComponentInParent<BoardScript>().EarthToken;
        FireToken = GetComponentInParent<BoardScript>().FireToken;
        WaterToken = GetComponentInParent<BoardScript>().WaterToken;

        AirAnimation = GetComponentInParent<BoardScript>().AirAnimation;
        EarthAnimation = GetComponentInParent<BoardScript>().EarthAnimation;
        FireAnimation = GetComponentInParent<BoardScript>().FireAnimation;
        WaterAnimation = GetComponentInParent<BoardScript>().WaterAnimation;

        DustEffect = GetComponentInParent<BoardScript>().DustEffect;
    }

    private void OnMouseDown()
	{
		if (GameManager.GetComponent<GameManagement> ().playingBoard)
		{
			SetElement();
			// Set even when SetElement places nothing, such as on an occupied square.
			GameManager.GetComponent<GameManagement> ().followCoin = true;		
		}
    }

    public void SetElement()
    {
		// Clicks on other boards or on taken squares are ignored, so each square holds at most one
		// token.
		if (Is_Occupied == false && ThisBoard == GetComponentInParent<BoardScript> ().playableBoard)
		{
			Occupying_Element = GameManager.GetComponent<PlayerScript> ().Element;
            GetComponentInParent<BoardScript>().SquareCount();
            Is_Occupied = true;
            // Starts GameManagement's timeReset countdown, after which it returns to the start
            // phase and advances the turn.
            GameManager.GetComponent<GameManagement>().playingAnimation = true;

			switch (Occupying_Element)
			{
				case 1:
					// Tokens spawn 2 units above the square and 0.5 to its left, flipped 180°
					// about x; the earth token is also turned 270° about y.
					Instantiate(AirToken, transform.position + new Vector3(-0.5f, 2f, 0f), Quaternion.Euler(180f, 0f, 0f));
					break;

				case 2:
					Instantiate(EarthToken, transform.position + new Vector3(-0.5f, 2f, 0f), Quaternion.Euler(180f, 270f, 0f));
					break;

				case 3:
					Instantiate(FireToken, transform.position + new Vector3(-0.5f, 2f, 0f), Quaternion.Euler(180f, 0f, 0f));
					break;

				case 4:
					Instantiate(WaterToken, transform.position + new Vector3(-0.5f, 2f, 0f), Quaternion.Euler(180f, 0f, 0f));
					break;
			}
		}
    }

    private void OnCollisionEnter(Collision other)
    {
		// Every collision shakes the camera, not only coin landings, using CameraScript's amount
		// and time.
		cam.GetComponent<CameraShake>().shakeCamera(cam.GetComponent<CameraScript>().cameraShakeAmount, cam.GetComponent<CameraScript>().cameraShakeTime);

        if (other.gameObject.tag == "AirCoin" || other.gameObject.tag == "EarthCoin" || other.gameObject.tag == "FireCoin" || other.gameObject.tag == "WaterCoin")
        {
			Instantiate(DustEffect, transform.position + new Vector3(-0.15f, 0.25f, -0.1f), Quaternion.Euler(90f, 0f, 0f));
			// animationActive is only cleared in Start, so each square plays its element animation
			// once, even if more coins hit it.
			if (!animationActive)
			{
				switch (Occupying_Element)
				{
					case 1:
						Instantiate(AirAnimation, transform.position + new Vector3(-8f, 2f, 0f), Quaternion.identity);
						animationActive = true;
						break;

					case 2:
						GameObject earthAnimation = Instantiate(EarthAnimation, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
						// GetComponentInChildren checks the object itself first, so this rotates
						// the spawned root 270° about x.
						earthAnimation.GetComponentInChildren<Transform>().Rotate(new Vector3(270f, 0f, 0f));
						animationActive = true;
						break;

					case 3:
						Instantiate(FireAnimation, transform.position + new Vector3(0f, 2.5f, 0f), Quaternion.identity);
						animationActive = true;
						break;

					case 4:
						Instantiate(WaterAnimation, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
						animationActive = true;
						break;
				}
			}
			GameManager.GetComponent<GameManagement>().followCoin = false;
        }
    }
}
