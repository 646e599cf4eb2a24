/*
 * Base for stoves: it holds the shared state (item, timer, smoke, lock, cook flags) and virtual
 * hooks that subclasses fill in. doFreeStoves is the one shared routine; it clears a stove by
 * killing its tweens, calling the stop hooks, and destroying the item.
 */
using UnityEngine;
using UnityEngine.UI;
using  DG.Tweening;
public class Stove : MonoBehaviour
{
	[Header("Manager")]
	public StoveManager stoveManager;
	[Header("GameObjects")]
	public GameObject itemOnStove;
	public GameObject timer;
	public GameObject lockOfStove;
    public GameObject[] smoke;
    [Header("Tranforms")]
	public Transform positionOfItem;
	[Header("UI")]
	public Sprite[] counterImages;
    public Sprite[] counterChildImages;
    [Header("Other Variables")]
	public bool isLocked;
	public bool hasDoneCook;
    public bool isFree;
    public bool isAutoOn;
    public bool isInstantCook;
    public bool isTutorialLevel;
    public int unlockedNumber;
	public float timeOfStoveForCook;
	public float scaleOfItem;
    /// <summary>
    /// Subclasses store their running burn coroutine here so stopBurnCoroutine can stop it.
    /// </summary>
    public Coroutine burnCorutine;
    public Coroutine cookCorutine;
    void Start ()
	{
	}
	public virtual void getItem(GameObject item)
	{
		
	}
    public virtual void disableSmoke()
    {
        
    }
    public virtual void stopBurnCoroutine()
    {
        
    }
    public virtual void stopCookCoroutine()
    {
        
    }
    public virtual void upgradeItems()
	{
		
	}
    public virtual void doFreeStoves()
    {
		isFree = true;
		hasDoneCook = false;
		// Killing the timer tweens without completing them keeps pending OnComplete callbacks,
		// such as the one that hides the timer, from firing after the stove is freed.
		timer.transform.GetChild(0).GetComponent<Image>().DOKill();
		timer.transform.DOKill();
		timer.SetActive(false);
		disableSmoke();
		// These are virtual and empty here, so only subclasses that override them actually stop
		// coroutines.
		stopCookCoroutine();
		stopBurnCoroutine();

		// Tweens on the item and its optional child are killed before Destroy so none keeps
		// running on a destroyed object.
		if (itemOnStove!=null)
		{
			itemOnStove.transform.DOKill();
			itemOnStove.transform.GetComponent<Image>().DOKill();
			if (itemOnStove.transform.childCount>0)
			{
				itemOnStove.transform.GetChild(0).DOKill();
				itemOnStove.transform.GetChild(0).GetComponent<Image>().DOKill();
			}
			Destroy(itemOnStove);
		}
    }
}
