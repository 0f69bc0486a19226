using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour
{
    public GameObject ScoreHolder;
    //Used to tell whose score this should be
    //Use player number if for player score
    //Use five if for turn text
    public int thisPlayer = 0;

    private Text thisText;
    private int Element;

    //Store player numbers
    public int P1, P2, P3, P4;

    // Start is called before the first frame update
    void Start()
    {
        thisText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        Element = ScoreHolder.GetComponent<PlayerScript>().Element;

        if (thisPlayer == 1)
        {
            // The leading space pads the score; P1 to P4 are array indices set by
            // PlayerScript.Start, so they must be set before this runs or index 0 is shown.
            thisText.text = " " + ScoreHolder.GetComponent<PlayerScript>().player[P1].score;
        }

        if (thisPlayer == 2)
        {
            thisText.text = " " + ScoreHolder.GetComponent<PlayerScript>().player[P2].score;
        }

        if (thisPlayer == 3)
        {
            thisText.text = " " + ScoreHolder.GetComponent<PlayerScript>().player[P3].score;
        }

        if (thisPlayer == 4)
        {
            thisText.text = " " + ScoreHolder.GetComponent<PlayerScript>().player[P4].score;
        }

        if (thisPlayer == 5)
        {
            // Element codes 1 to 4 match PlayerScript.ElementNumber.
            if (Element == 1)
            {
                thisText.text = "Venti's Turn";
            }

            if (Element == 2)
            {
                thisText.text = "Terra's Turn";
            }

            if (Element == 3)
            {
                thisText.text = "Vulcan's Turn";
            }

            if (Element == 4)
            {
                thisText.text = "Neptune's Turn";
            }
        }
    }
}
