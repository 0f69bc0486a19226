/*
 * Moves toward world -z every frame. When it enters an air, earth or water coin's trigger, it
 * shakes the camera, destroys the coin, spawns an explosion and an after effect at the coin's
 * spot, and destroys itself; fire coins get no reaction.
 */
using UnityEngine;

public class WildfireScript : MonoBehaviour
{
	public float speed = 1f;
    public GameObject explosion;

	public GameObject afterEffect;
	public float shakeForce;
	public float shakeTime;
    private Camera cam;

	private void Start()
	{
		cam = Camera.main;
	}

	private void Update()
	{
		transform.Translate(Vector3.back * speed * Time.deltaTime, Space.World);
	}

	private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "AirCoin" || other.gameObject.tag == "EarthCoin" || other.gameObject.tag == "WaterCoin")
        {
			cam.GetComponent<CameraShake>().shakeCamera(cam.GetComponent<CameraScript>().cameraShakeAmount, cam.GetComponent<CameraScript>().cameraShakeTime);
			// After the call, writes this object's shakeForce and shakeTime over the shake fields.
			cam.GetComponent<CameraShake>().shakeAmount = shakeForce;
			cam.GetComponent<CameraShake>().shakeDuration = shakeTime;
			Destroy(other.gameObject);
			// Destroy takes effect at the end of the frame, so other.transform can still be read
			// here.
			Instantiate(explosion, other.transform.position, Quaternion.identity);
			Instantiate(afterEffect, other.transform.position + new Vector3(0f,1.5f,0f), Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
