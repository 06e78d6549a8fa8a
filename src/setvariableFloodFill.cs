/*
 * Puts the app into flood-fill mode when FloodFill is called, clearing the paint and remover flags
 * and playing a click.
 */
using UnityEngine;

public class setvariableFloodFill : MonoBehaviour {

	public GameObject brushBar;

	private AudioSource SoundSource;


	void Start () 
	{
		

		// An existing AudioSource is kept; otherwise a non-looping click source is added.
		if (!GetComponent<AudioSource>())
		{
			SoundSource = this.gameObject.AddComponent<AudioSource>();
			SoundSource.playOnAwake = false;
			SoundSource.loop = false;
			SoundSource.clip = Resources.Load<AudioClip>("Mandala coloring book/click");
			SoundSource.volume = 0.8f;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void FloodFill()
	{
		AppController.isReadyToPaint = false;
		AppController.isFloodFill = true;
		AppController.isRemover = false;
		if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}

	}
}
