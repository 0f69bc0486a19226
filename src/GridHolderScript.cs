/*
 * Gathers the child boards at Awake and numbers each BoardScript from 1 in child order. It also
 * watches counter: at 5 it flags the last board on the player's GameManagement, and at 6 it sets
 * its own GameOver.
 */
using UnityEngine;

public class GridHolderScript : MonoBehaviour
{
    public GameObject player;
    public GameObject[] boards;
    /// <summary>
    /// SquareScript reads this camera through GetComponentInParent for its collision shake.
    /// </summary>
    public Camera cam;
    /// <summary>
    /// Not changed in this class; any value other than 5 or 6 has no effect here.
    /// </summary>
    public int counter;
    public bool GameOver;

    public GameObject AirToken;
    public GameObject EarthToken;
    public GameObject FireToken;
    public GameObject WaterToken;

    public GameObject AirAnimation;
    public GameObject EarthAnimation;
    public GameObject FireAnimation;
    public GameObject WaterAnimation;

    public GameObject VentiWinToken;
    public GameObject TerraWinToken;
    public GameObject VulcanWinToken;
    public GameObject NeptuneWinToken;

    public GameObject DustEffect;

    void Awake()
    {
        GameOver = false;
        boards = new GameObject[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            boards[i] = transform.GetChild(i).gameObject;
            boards[i].GetComponent<BoardScript>().thisBoard = i + 1;
        }
    }

    private void Update ()
    {
		if (counter == 5)
		{
            player.GetComponent<GameManagement>().lastBoard = true;
        }

        if (counter == 6)
        {
            GameOver = true;
        }
    }
}
