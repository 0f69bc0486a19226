/*
 * Locks in one of three air powers. SetPower copies the numbered prefab and its sprite from
 * PowersMaster into AirPower and AirIcon, then sets AirLock on the canvas's ReadyButtonActivation.
 * PowersMaster keeps its object across scene loads, so the choice outlives this scene.
 */
using UnityEngine;

public class AirSelect : MonoBehaviour
{
    public GameObject PlayerPowers;
    public GameObject Canvas;
    /// <summary>
    /// Only 1, 2 or 3 has an effect; any other value leaves the power, the icon and AirLock
    /// unchanged.
    /// </summary>
    public int PowerNumber;

    public void SetPower()
    {
        switch(PowerNumber)
        {
            case 1:
            PlayerPowers.GetComponent<PowersMaster>().AirPower = PlayerPowers.GetComponent<PowersMaster>().AirPower1;
            PlayerPowers.GetComponent<PowersMaster>().AirIcon = PlayerPowers.GetComponent<PowersMaster>().Air1;
            Canvas.GetComponent<ReadyButtonActivation>().AirLock = true;
            break;

            case 2:
            PlayerPowers.GetComponent<PowersMaster>().AirPower = PlayerPowers.GetComponent<PowersMaster>().AirPower2;
            PlayerPowers.GetComponent<PowersMaster>().AirIcon = PlayerPowers.GetComponent<PowersMaster>().Air2;
            Canvas.GetComponent<ReadyButtonActivation>().AirLock = true;
            break;

            case 3:
            PlayerPowers.GetComponent<PowersMaster>().AirPower = PlayerPowers.GetComponent<PowersMaster>().AirPower3;
            PlayerPowers.GetComponent<PowersMaster>().AirIcon = PlayerPowers.GetComponent<PowersMaster>().Air3;
            Canvas.GetComponent<ReadyButtonActivation>().AirLock = true;
            break;
        }
    }
}
