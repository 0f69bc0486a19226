using UnityEngine;

/// <summary>
/// Sprites for each winner and a draw; the object hides itself in Awake until PlayerScript shows
/// it.
/// </summary>
public class VictorImages : MonoBehaviour
{
    public Sprite Venti;
    public Sprite Terra;
    public Sprite Vulcan;
    public Sprite Neptune;
    public Sprite Draw;

    // Start is called before the first frame update
    void Awake()
    {
        gameObject.SetActive(false);
    }
}
