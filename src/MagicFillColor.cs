using UnityEngine;

// A component of the design object that GalleryDemo switches off and on.
public class MagicFillColor : MonoBehaviour {
}
