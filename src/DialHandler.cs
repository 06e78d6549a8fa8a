/*
 * Keeps AppController._isDialog true for exactly as long as this object is active, so the flag
 * follows the dialog's visibility.
 */
using UnityEngine;

public class DialHandler : MonoBehaviour
{

	void OnEnable ()
	{
		AppController._isDialog = true;
	}

	void OnDisable ()
	{
		AppController._isDialog = false;
	}

}
