using UnityEngine;

/// <summary>
/// Moves the camera at random by up to shakeAmount while shakeDuration lasts; each frame takes the
/// last shake back first, so afterwards the camera stands where it would have stood.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float shakeAmount;
    public float shakeDuration;

    private Vector3 offset;

    private void Update()
    {
        transform.position -= offset;
        offset = Vector3.zero;

        if (shakeDuration > 0)
        {
            offset = Random.insideUnitSphere * shakeAmount;
            transform.position += offset;
            shakeDuration -= Time.deltaTime;
        }
    }

    public void shakeCamera(float amount, float time)
    {
        shakeAmount = amount;
        shakeDuration = time;
    }
}
