// Stand-in for the Facebook SDK (Facebook.Unity.FB): Init completes at once and calls its
// callback; ActivateApp (an app-launch analytics event) is written to the log and counted.
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public class FB
	{
		public static bool IsInitialized { get; private set; }

		public static int appActivations;

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ActivateApp()
		{
			appActivations++;
			Debug.Log("FB: ActivateApp");
		}
	}
}
