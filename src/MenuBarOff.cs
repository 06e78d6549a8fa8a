using UnityEngine;

public class MenuBarOff : MonoBehaviour {

     public GameObject menuBar;
     Animator anim;

     public bool isMainMenu;

    // Use this for initialization
     void Start () {
            anim = menuBar.GetComponent<Animator>();
     }
     
     // Update is called once per frame
     void Update()
     {
         if (Utility.isClicked_2D(GetComponent<Collider2D>()))
         {
            
             // This leaves the Animator's enabled state alone; MenuBar's tap is what switches it
             // on.
             anim.Play("MenuBarOut");
             AppController._isDialog = false;
         }
     }
}
