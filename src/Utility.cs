using UnityEngine;

public class Utility {

	/// <summary>
	/// True in the frame that touch 0 begins over the collider.
	/// </summary>
	public static bool isClicked_2D(Collider2D collider)
	{
		return getTouched_Phase2D(0) == TouchPhase.Began && collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position));
	}

	/// <summary>
	/// Touch i's phase; Canceled when there is no touch i.
	/// </summary>
	public static TouchPhase getTouched_Phase2D(int i)
	{
		if (i < Input.touchCount)
		{
			return Input.GetTouch(i).phase;
		}
		return TouchPhase.Canceled;
	}
}
