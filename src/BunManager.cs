using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forwards bun clicks to GameManager and upgrades every bun together.
/// </summary>
public class BunManager : MonoBehaviour
{
    [Header("Manager")]
    public GameManager gameManager;
    [Header("Scripts")]
    public Bun[] buns;

  

    // Start is called before the first frame update
    void Start()
   
    {

    }

    public void upgradeBuns()
    {
        for(int i=0;i<buns.Length;i++)
        {
            buns[i].upgradeItem();
        }
    }

    public void clickOnBun(GameObject bun)
    {
        gameManager.clickOnBun(bun);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
