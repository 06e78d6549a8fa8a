/*
 * Enabling this dialog sets the shared AppController._isDialog flag to true and disabling it sets
 * the flag to false. When gal is set, enabling it also shows the gallery's sprite, its first
 * child's sprite and its collider, and disabling it hides them again.
 */
using UnityEngine;

public class DialogAppear : MonoBehaviour {
    public bool gal;
    public GameObject gallery;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        if (gal && gallery != null)
        {
            gallery.SetActive(true);
            gallery.GetComponent<SpriteRenderer>().enabled = true;
            gallery.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gallery.GetComponent<Collider2D>().enabled = true;
        }
        AppController._isDialog = true;
    }

    void OnDisable()
    {
        if (gal && gallery != null)
        {
            // The gallery object itself stays active; only its renderers and collider are switched
            // off.
            gallery.GetComponent<SpriteRenderer>().enabled = false;
            gallery.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gallery.GetComponent<Collider2D>().enabled = false;
        }
        AppController._isDialog = false;
    }
}
