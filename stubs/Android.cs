// Stand-in for Unity's bridge to Android Java classes (not Unity itself). Nothing reaches a phone:
// a static call is only remembered, and the host plays the gallery by sending OnPhotoPick(path) to
// the object that opened it, as the real gallery plug-in does.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		// Host-side: the last static call made.
		public static string calledClass, calledMethod;
		public static object[] calledArgs;

		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			calledClass = className;
			calledMethod = methodName;
			calledArgs = args;
		}
	}
}
