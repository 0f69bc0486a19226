using UnityEngine;

/// <summary>
/// Has an empty click handler, so clicks on it do nothing.
/// </summary>
public class PowerSquare : MonoBehaviour
{
    private void OnMouseDown()
	{
    }
}
