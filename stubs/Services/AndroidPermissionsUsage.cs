// Stand-in for the Android runtime-permissions helper: there is no Android here, so asking for the
// permissions grants them and is only recorded.
using UnityEngine;

public class AndroidPermissionsUsage
{
	static AndroidPermissionsUsage _instance;

	public bool permissionsInitiated;

	public static AndroidPermissionsUsage Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AndroidPermissionsUsage();
			}
			return _instance;
		}
	}

	public void InitiatePermissionsUsage()
	{
		permissionsInitiated = true;
		Debug.Log("AndroidPermissionsUsage: permissions granted");
	}
}
