/*
 * Flips this component's GameObject between active and inactive on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateUI : MonoBehaviour {

    public void Activate()
    {
        // With an inactive parent, activeInHierarchy is false, so this always sets active.
        this.gameObject.SetActive(!this.gameObject.activeInHierarchy);
    }
}
