/*
 * After a half-second delay, unlocks as many hummus holders as the stored upgrade count says.
 */
using UnityEngine;

public class UnlockHummasHolder : MonoBehaviour
{
    public GameObject[] hummerHolderOnTable;
    void Start()
    {
        Invoke("unlockHolders", 0.5f);
    }
    public void unlockHolders()
    {
        Debug.Log("value: " + PlayerPrefs.GetInt(GameConstants.upgradeHummusMakingCount));
        // The count reads as 0 when unset, unlocking none; it must not exceed the array length.
        for (int i = 0; i < PlayerPrefs.GetInt(GameConstants.upgradeHummusMakingCount); i++)
        {
            hummerHolderOnTable[i].GetComponent<HummusHolder>().isFree = true;
            hummerHolderOnTable[i].GetComponent<HummusHolder>().isLocked = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
