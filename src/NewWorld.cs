using UnityEngine;

public class NewWorld : MonoBehaviour {
    /// <summary>
    /// Number of keys required before this world can be opened.
    /// </summary>
    public int needKeys;
    public int worldNumber;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
