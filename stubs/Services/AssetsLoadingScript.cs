// Stand-in for the downloadable-content loader (asset bundles fetched from a server per kitchen
// scene). There is no server here and the content is local: LoadDLCButton "fetches" scene counter
// for a second and marks it downloaded (kept in PlayerPrefs). Scene 0 ships with the game.
using System.Collections;
using UnityEngine;

public class AssetsLoadingScript : MonoBehaviour
{
	public static AssetsLoadingScript instance;

	public bool[] isDownloaded = new bool[5];
	public int counter;
	public bool isDownloading;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		isDownloaded[0] = true;
		for (int i = 1; i < isDownloaded.Length; i++)
		{
			isDownloaded[i] = PlayerPrefs.GetInt("DLCDownloaded" + i, 0) == 1;
		}
	}

	public void LoadDLCButton()
	{
		if (isDownloading)
		{
			return;
		}
		StartCoroutine(download(counter));
	}

	IEnumerator download(int sceneNumber)
	{
		isDownloading = true;
		Debug.Log("AssetsLoadingScript: downloading content of scene " + sceneNumber);
		yield return new WaitForSeconds(1f);
		isDownloaded[sceneNumber] = true;
		PlayerPrefs.SetInt("DLCDownloaded" + sceneNumber, 1);
		PlayerPrefs.Save();
		isDownloading = false;
		Debug.Log("AssetsLoadingScript: content of scene " + sceneNumber + " downloaded");
	}
}
