using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the ready button once all four elements are locked in.
/// </summary>
public class ReadyButtonActivation : MonoBehaviour
{
    public GameObject Button;
    public bool EarthLock;
    public bool FireLock;
    public bool WaterLock;
    public bool AirLock;

    // Start is called before the first frame update
    void Awake()
    {
        Button.SetActive(false);
        EarthLock = false;
        FireLock = false;
        WaterLock = false;
        AirLock = false;
    }

    // Update is called once per frame
    void Update()
    {
        //If all character elements are locked in
        if(EarthLock && FireLock && WaterLock && AirLock)
        {
            // Nothing turns the button off again once all locks are set.
            Button.SetActive(true);
        }
    }
}
