/*
 * Holds the star effect objects with delay and count state, and exposes the most recently awakened
 * instance statically. Reset hides the effects and restores the counters to their starting values.
 */
using UnityEngine;

public class starFxController : MonoBehaviour
{
    public GameObject[] starFX;
    public int ea;
    public int currentEa;
    public float delay;
    public float currentDelay;
    public bool isEnd;
    public int idStar;
    public static starFxController myStarFxController;

    private void Awake()
    {
        myStarFxController = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Reset()
    {
        // This needs starFX to hold at least three entries, or it throws an index exception.
        for (int i = 0; i < 3; i++)
        {
            starFX[i].SetActive(false);
        }
        currentDelay = delay;
        currentEa = 0;
        isEnd = false;


        for (int i = 0; i < 3; i++)
        {
            starFX[i].SetActive(false);
        }
    }
}
