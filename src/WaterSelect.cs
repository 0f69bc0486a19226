/*
 * Locks in one of three water powers. SetPower copies the numbered prefab and its sprite from
 * PowersMaster into WaterPower and WaterIcon, then sets WaterLock on the canvas's
 * ReadyButtonActivation. PowersMaster keeps its object across scene loads, so the choice outlives
 * this scene.
 */
using UnityEngine;

public class WaterSelect : MonoBehaviour
{
    public GameObject PlayerPowers;
    public GameObject Canvas;
    /// <summary>
    /// Only 1, 2 or 3 has an effect; any other value leaves WaterPower, WaterIcon and WaterLock
    /// unchanged.
    /// </summary>
    public int PowerNumber;

    public void SetPower()
    {
        switch(PowerNumber)
        {
            case 1:
            PlayerPowers.GetComponent<PowersMaster>().WaterPower = PlayerPowers.GetComponent<PowersMaster>().WaterPower1;
            PlayerPowers.GetComponent<PowersMaster>().WaterIcon = PlayerPowers.GetComponent<PowersMaster>().Water1;
            Canvas.GetComponent<ReadyButtonActivation>().WaterLock = true;
            break;

            case 2:
            PlayerPowers.GetComponent<PowersMaster>().WaterPower = PlayerPowers.GetComponent<PowersMaster>().WaterPower2;
            PlayerPowers.GetComponent<PowersMaster>().WaterIcon = PlayerPowers.GetComponent<PowersMaster>().Water2;
            Canvas.GetComponent<ReadyButtonActivation>().WaterLock = true;
            break;

            case 3:
            PlayerPowers.GetComponent<PowersMaster>().WaterPower = PlayerPowers.GetComponent<PowersMaster>().WaterPower3;
            PlayerPowers.GetComponent<PowersMaster>().WaterIcon = PlayerPowers.GetComponent<PowersMaster>().Water3;
            Canvas.GetComponent<ReadyButtonActivation>().WaterLock = true;
            break;
        }
    }
}
