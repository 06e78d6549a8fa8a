/*
 * When this object's 2D collider is clicked, the coloring design is locked into a view mode and
 * the Android gallery is opened through a native binder class. Once a picked file has loaded
 * through www, it becomes the background sprite and this component turns itself off. isMagic
 * decides which pair of coloring components is turned off. photoRequested links the click to the
 * load, so a www that finishes without an earlier click is ignored. OnPhotoPick sets www from the
 * chosen path, and Update polls it every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class GalleryDemo : MonoBehaviour
{
    #region Private Variable

    public bool isMagic;
    public GameObject bg, allIn, design, Dialog, done ,terminate;

	public Texture2D galleryImage;

    bool photoRequested;

    int width, height;

	#endregion

    #region Public Variable

    public WWW www;

    #endregion

    #region Unity Functions

    void Update()
    {

        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            allIn.SetActive(false);
			done.SetActive (true);
            // isMagic picks which coloring pair to switch off; the other pair keeps its current
            // state.
            if (isMagic)
            {
                design.GetComponent<MagicDragColoring>().enabled = false;
                design.GetComponent<MagicFillColor>().enabled = false;
            }
            else
            {
                design.GetComponent<newColoring>().enabled = false;
                design.GetComponent<Coloring>().enabled = false;
            }


            design.GetComponent<newPinchZoom>().enabled = false;
			design.GetComponent<Tester>().enabled = true;

            Dialog.SetActive(false);
            terminate.SetActive(false);



            // Set before the native call so that the load check below accepts the result.
            photoRequested = true;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass galleryBinder = new AndroidJavaClass("com.ils.gallery.UnityBinder");
            galleryBinder.CallStatic("OpenGallery", currentActivity);


        }

        if (www != null && www.isDone && photoRequested)
        {
			
            var t = new Texture2D(www.texture.width, www.texture.height);
            www.LoadImageIntoTexture(t);

            Image renderer = bg.GetComponent<Image>();
            ResizedTexture();
            www = null;


            // The sprite covers the whole texture, with a centred pivot and 100 pixels per unit.
            renderer.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f), 100);
            photoRequested = false;
            AppController.isReadyToPaint = false;
            // Turning this component off stops both click handling and polling until it is turned
            // on again.
            GetComponent<GalleryDemo>().enabled = false;

        }

    }

    // Use this for initialization
    void Start()
    {

    }

    void update()
    {

    }

    IEnumerator OnPhotoPick(string filePath)
    {
        yield return www;
        www = new WWW("file://" + filePath);
    }

    /// <summary>
    /// Only landscape images wider than 1500 px are rotated: 2400x1800 turns -90 degrees with
    /// aspect 0.75, and 1800x1200 turns 90 degrees with aspect 1. Any other image is left unrotated
    /// and keeps its aspect ratio.
    /// </summary>
    void ResizedTexture()
    {
        bg.transform.localEulerAngles = Vector3.zero;
        if (www.texture.width > www.texture.height)
        {
            if (www.texture.width > 2000)
            {
                bg.transform.localEulerAngles = new Vector3(0, 0, -90);
                bg.GetComponent<AspectRatioFitter>().aspectRatio = 0.75f;
            }
            else if (www.texture.width > 1500)
            {
                bg.transform.localEulerAngles = new Vector3(0, 0, 90);
                bg.GetComponent<AspectRatioFitter>().aspectRatio = 1;
            }
        }

    }

    /// <summary>
    /// Stretches a SpriteRenderer background to fill the orthographic view. For example, size 5
    /// gives a view 10 units high; on a 1080x1920 screen that view is 5.625 units wide, so a sprite
    /// 2 units wide gets an x scale of 2.8125.
    /// </summary>
    void Resize()
    {

        SpriteRenderer sr = bg.GetComponent<SpriteRenderer>();
        // A background without a SpriteRenderer is left untouched.
        if (sr == null)
            return;

        bg.transform.localScale = Vector3.one;
        float width = sr.sprite.bounds.size.x;
        float height = sr.sprite.bounds.size.y;

        float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;

        Vector3 tempScale = bg.transform.localScale;
        tempScale.x = worldScreenWidth / width;
        bg.transform.localScale = tempScale;

        Vector3 tempScale2 = bg.transform.localScale;
        tempScale2.y = (worldScreenHeight / height);
        bg.transform.localScale = tempScale2;

        return;


    }

    #endregion

}
