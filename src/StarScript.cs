using UnityEngine;
using UnityEngine.UI;

public class StarScript : MonoBehaviour
{
    public GameObject gameManager;
    public int thisPlayer = 0;
    public float rotation;

    private RectTransform rectTransform;

    // Start is called before the first frame update
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();

        //Gets the color of the player
        for (int i = 0; i < 4; i++)
        {
            if (gameManager.GetComponent<PlayerScript>().player[i].orderNumber == thisPlayer)
            {
                GetComponent<Image>().color = gameManager.GetComponent<PlayerScript>().player[i].color;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        //In case the game manager wasn't finished when the start function ran
        if (GetComponent<Image>().color == Color.white)
        {
            for (int i = 0; i < 4; i++)
            {
                if (gameManager.GetComponent<PlayerScript>().player[i].orderNumber == thisPlayer)
                {
                    GetComponent<Image>().color = gameManager.GetComponent<PlayerScript>().player[i].color;
                }
            }
        }

        // Negative rotation about z turns the star clockwise for positive rotation values.
        rectTransform.Rotate(Vector3.forward * -rotation * Time.deltaTime);
    }
}
