/*
 * Animates a die image. While playEffect is set, it slides upward to the destination's position
 * and shrinks toward scale. Once playEffect is cleared, it restores its start position and size
 * (and the pulse image's size), then deactivates itself so the next activation replays from the
 * beginning.
 */
using UnityEngine;
using UnityEngine.UI;

public class DieImage : MonoBehaviour
{
    public float translateSpeed;
    public float scaleSpeed;

    public float startX;
    public float startY;

    public float destX;
    public float destY;

    public float transY;

    public Vector2 scale;

    public RectTransform destination;

    public Vector2 startingScale;

    public GameObject pulseImage;
    public bool pulse;

    public bool playEffect;

    public Vector2 pulseScale;
    public float pulseSpeed;
    public float pulseTime;
    public float pulseReset;

    private void Update ()
    {
        if (playEffect)
        {
            GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, transY) * translateSpeed * Time.deltaTime;

            // Only y is compared, but the snap copies both coordinates, so arrival also removes
            // any x offset; this relies on transY moving the image upward.
            if (GetComponent<RectTransform>().anchoredPosition.y >= destination.anchoredPosition.y)
            {
                GetComponent<RectTransform>().anchoredPosition = destination.anchoredPosition; 
            }

            // Shrinks by scale×scaleSpeed per second while the width is at least scale.x + 2, then
            // snaps to exactly scale once the width drops under that margin.
            if(GetComponent<RectTransform>().sizeDelta.x >= scale.x + 2)
            {
               GetComponent<RectTransform>().sizeDelta -= scale * Time.deltaTime * scaleSpeed; 
            }
            else
            {
                GetComponent<RectTransform>().sizeDelta = scale;
            }   
        }

        if (!playEffect)
        {
            GetComponent<RectTransform>().anchoredPosition = new Vector2(startX, startY);
            GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, startingScale.x);
            GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, startingScale.y);

            pulseImage.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, startingScale.x);
            pulseImage.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, startingScale.y);
            // Deactivating stops Update, so the reset runs once, and the image stays hidden until
            // something reactivates it.
            gameObject.SetActive(false);
        }
    }
}
