using UnityEngine;

public class CheckForFries : MonoBehaviour
{
    public GameObject smok;
    // Start is called before the first frame update
    void Start()
    {
        // Smoke shows from level 125 on. It is set once in Start, not every frame.
        if (ItemsEconomy.instance.levelNumber >= 125)
        {
            smok.SetActive(true);
        }
        else
        {
            smok.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
       

    }

}
