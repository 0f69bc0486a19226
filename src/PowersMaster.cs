/*
 * Stores three candidate power prefabs and icons per element, plus the chosen one for each
 * element; the element Select scripts copy a candidate into the chosen slots. Awake keeps the
 * object across scene loads so the choices survive.
 */
using UnityEngine;

public class PowersMaster : MonoBehaviour
{
    public GameObject EarthPower1;
    public Sprite Earth1;
    public GameObject EarthPower2;
    public Sprite Earth2;
    public GameObject EarthPower3;
    public Sprite Earth3;
    public GameObject FirePower1;
    public Sprite Fire1;
    public GameObject FirePower2;
    public Sprite Fire2;
    public GameObject FirePower3;
    public Sprite Fire3;
    public GameObject WaterPower1;
    public Sprite Water1;
    public GameObject WaterPower2;
    public Sprite Water2;
    public GameObject WaterPower3;
    public Sprite Water3;
    public GameObject AirPower1;
    public Sprite Air1;
    public GameObject AirPower2;
    public Sprite Air2;
    public GameObject AirPower3;
    public Sprite Air3;

    /// <summary>
    /// These chosen slots stay unset until the matching Select script's SetPower runs with 1, 2 or
    /// 3.
    /// </summary>
    public GameObject EarthPower;
    public Sprite EarthIcon;
    public GameObject FirePower;
    public Sprite FireIcon;
    public GameObject WaterPower;
    public Sprite WaterIcon;
    public GameObject AirPower;
    public Sprite AirIcon;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
