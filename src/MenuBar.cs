/*
 * Clicking this object's 2D collider plays the menu bar's MenuBarIn animation and sets the shared
 * dialog flag.
 */
using UnityEngine;

public class MenuBar : MonoBehaviour {

     public GameObject menuBar;
	 Animator anim;

    public static bool isMainMenu;
    public static bool isSelection;
    // Use this for initialization
    void Start () {
         anim = menuBar.GetComponent<Animator>();
         // Off until the first click, so the bar keeps its starting pose.
         anim.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
         if (Utility.isClicked_2D(GetComponent<Collider2D>()))
         {
             anim.enabled = true;
             anim.Play("MenuBarIn");
             AppController._isDialog = true;
         }
	}
}
