/*
 * Locks in one of three fire powers. SetPower copies the numbered prefab and its sprite from
 * PowersMaster into FirePower and FireIcon, then sets FireLock on the canvas's
 * ReadyButtonActivation. PowersMaster survives scene loads, so the choice carries over.
 */
using UnityEngine;

public class FireSelect : MonoBehaviour
{
    public GameObject PlayerPowers;
    public GameObject Canvas;
    /// <summary>
    /// Only 1, 2 or 3 has an effect; any other value changes nothing, including FireLock.
    /// </summary>
    public int PowerNumber;

    public void SetPower()
    {
        switch(PowerNumber)
        {
            case 1:
            PlayerPowers.GetComponent<PowersMaster>().FirePower = PlayerPowers.GetComponent<PowersMaster>().FirePower1;
            PlayerPowers.GetComponent<PowersMaster>().FireIcon = PlayerPowers.GetComponent<PowersMaster>().Fire1;
            Canvas.GetComponent<ReadyButtonActivation>().FireLock = true;
            break;

            case 2:
            PlayerPowers.GetComponent<PowersMaster>().FirePower = PlayerPowers.GetComponent<PowersMaster>().FirePower2;
            PlayerPowers.GetComponent<PowersMaster>().FireIcon = PlayerPowers.GetComponent<PowersMaster>().Fire2;
            Canvas.GetComponent<ReadyButtonActivation>().FireLock = true;
            break;

            case 3: 
            PlayerPowers.GetComponent<PowersMaster>().FirePower = PlayerPowers.GetComponent<PowersMaster>().FirePower3;
            PlayerPowers.GetComponent<PowersMaster>().FireIcon = PlayerPowers.GetComponent<PowersMaster>().Fire3;
            Canvas.GetComponent<ReadyButtonActivation>().FireLock = true;
            break;
        }
    }
}
