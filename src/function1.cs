/*
 * Shows, hides and moves the Logo, fish and part objects, and loads scene index 1. eye hides this
 * object and part, and two seconds later eye1, called through Invoke, shows part again and places
 * Logo at a random spot.
 */
using UnityEngine;

public class function1 : MonoBehaviour
{
    public GameObject Logo;
    public GameObject fish;
    public GameObject part;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void eye()
    {
        gameObject.SetActive(false);
        Invoke("eye1", 2);
        part.SetActive(false);
    }

    void eye1()
    {
        Logo.SetActive(true);
        // x lies within plus or minus 2.98, and y lies between -4.5 and 5.68.
        Logo.transform.position = new Vector3(Random.Range(-2.98f, 2.98f), Random.Range(-4.5f, 5.68f), 0);
        part.SetActive(true);
    }

    void LogoOn()
    {
        Logo.SetActive(true);
        fish.SetActive(true);

    }

    void Load1()
    {
        Application.LoadLevel(1);
    }

    void AnchorOff()
    {
        gameObject.SetActive(false);
    }
}
