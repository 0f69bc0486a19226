using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides the skip notice 2 seconds after counting begins.
/// </summary>
public class SkipTurnScript : MonoBehaviour
{
    //Adds delay to when the skip animation should go
    private float Timer = 0;
    private float TimerReset = 2;
    public bool beginCount = false;

    // Start is called before the first frame update
    void Awake()
    {
        Timer = TimerReset;
        beginCount = false;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(beginCount)
        {
            //Text will appear after switching turns
            Timer -= Time.deltaTime;
        }

        // Runs even when beginCount is false, but Timer only drops while counting.
        if(Timer <= 0)
        {
            Timer = TimerReset;
            gameObject.SetActive(false);
        }
    }
}
