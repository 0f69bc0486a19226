/*
 * Locks in one of three earth powers. SetPower copies the numbered prefab and sprite from
 * PowersMaster into EarthPower and EarthIcon, then sets EarthLock on the canvas's
 * ReadyButtonActivation. PowersMaster keeps its object across scene loads, so the selection
 * outlives this scene.
 */
using UnityEngine;

public class EarthSelect : MonoBehaviour
{
    public GameObject PlayerPowers;
    public GameObject Canvas;
    /// <summary>
    /// Only 1, 2 or 3 has an effect; any other value leaves EarthPower, EarthIcon and EarthLock as
    /// they were.
    /// </summary>
    public int PowerNumber;

    public void SetPower()
    {
        switch(PowerNumber)
        {
            case 1:
            PlayerPowers.GetComponent<PowersMaster>().EarthPower = PlayerPowers.GetComponent<PowersMaster>().EarthPower1;
            PlayerPowers.GetComponent<PowersMaster>().EarthIcon = PlayerPowers.GetComponent<PowersMaster>().Earth1;
            Canvas.GetComponent<ReadyButtonActivation>().EarthLock = true;
            break;

            case 2:
            PlayerPowers.GetComponent<PowersMaster>().EarthPower = PlayerPowers.GetComponent<PowersMaster>().EarthPower2;
            PlayerPowers.GetComponent<PowersMaster>().EarthIcon = PlayerPowers.GetComponent<PowersMaster>().Earth2;
            Canvas.GetComponent<ReadyButtonActivation>().EarthLock = true;
            break;

            case 3:
            PlayerPowers.GetComponent<PowersMaster>().EarthPower = PlayerPowers.GetComponent<PowersMaster>().EarthPower3;
            PlayerPowers.GetComponent<PowersMaster>().EarthIcon = PlayerPowers.GetComponent<PowersMaster>().Earth3;
            Canvas.GetComponent<ReadyButtonActivation>().EarthLock = true;
            break;
        }
    }
}
