/*
 * Selects drag painting: Start marks the app ready to paint, and paintDrag sets paint mode, clears
 * flood-fill and remover, and plays a click.
 */
using UnityEngine;

public class setvariablePaint : MonoBehaviour {

	public GameObject bursh;

	public GameObject brushBar;

	private AudioSource SoundSource;


	void Start () {
		AppController.isReadyToPaint = true;

		// Adds a click source only when none exists; paintDrag plays whichever AudioSource
		// GetComponent returns.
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

	public void paintDrag()
	{
		
		if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
		AppController.isReadyToPaint = true;
		AppController.isFloodFill = false;
		AppController.isRemover = false;
	}
}
