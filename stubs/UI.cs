// Stand-in for Unity's UI module (not Unity itself): the two components that GalleryDemo uses.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class AspectRatioFitter : Behaviour
	{
		public float aspectRatio = 1;
	}
}
