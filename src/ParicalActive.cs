using UnityEngine;

public class ParicalActive : MonoBehaviour {
    float timer;
	// Use this for initialization
	void OnEnable () {
        // Reset on each enable so every activation lasts about 0.4 seconds.
        timer = 0;
	
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (timer > 0.4f)
        {
            gameObject.SetActive(false);
        }
	}
}
