using UnityEngine;

public class MoreGames : MonoBehaviour {
    
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            // For Android:
            Application.OpenURL("market://search?q=pub:Example+Games+Studio");
            Debug.Log("clicked");
        }
	}
}
