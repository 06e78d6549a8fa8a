/*
 * OffImage hides this object's parent and shows panel, and IntractAble stops panel's Animator so
 * its current pose stays as it is.
 */
using UnityEngine;

public class EnableCanvas : MonoBehaviour
{

    public GameObject panel;

    void OnEnable()
    {
    }
    public void OffImage()
    {
        transform.parent.gameObject.SetActive(false);
        panel.SetActive(true);
    }

    void IntractAble()
    {
        panel.GetComponent<Animator>().enabled = false;
    }
}
