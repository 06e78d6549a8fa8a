/*
 * On enable, moves the object to a random point or, when placement is off and not santa, plays its
 * audio if sound is on; falseMe hides it and re-enables it after four seconds.
 */
using UnityEngine;

public class particalPlacement : MonoBehaviour {

    public bool notPlacement;
    public bool santa;

    // Use this for initialization

    void OnEnable()
    {
        if (!notPlacement)
        {
            transform.position = new Vector3(Random.Range(-3.61f, 3.57f), Random.Range(-2.98f, 5.52f), 0);
        }
        else {
            if (!santa) {
                if (AppController.isSound) {
                    GetComponent<AudioSource>().Play();
                }
            }
        }
    }
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void falseMe()
    {
        gameObject.SetActive(false);
        Invoke("TrueMe", 4);
    }

    void TrueMe() 
    {
        gameObject.SetActive(true);
    }
}
