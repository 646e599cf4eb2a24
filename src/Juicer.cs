using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The jug juicer of kitchen 0: its jug goes from glass to glass, filling each over TIMER_OF_JUICER,
/// and goes back to its place once every unlocked glass is full.
/// </summary>
public class Juicer : MonoBehaviour
{
	[Header("Managers")]
	public GameManager gameManager;

	[Header("GameObjects")]
	public GameObject jug;

	[Header("Positions")]
	public Transform jugPosition;

	[Header("Other Variables")]
	public bool isWorking;

	/// <summary>
	/// A bought tier shortens TIMER_OF_JUICER and unlocks a glass (Glass.upgradeItem), so the juicer
	/// itself only sends the jug to the first empty glass.
	/// </summary>
	public void upgradeItem()
	{
		gameManager.glassFilled();
	}

	/// <summary>
	/// Fills one glass at a time; a call while the jug is pouring is dropped, since glassFilled sends
	/// the jug on to the next empty glass.
	/// </summary>
	public void jugFillGlass(GameObject glass)
	{
		if (!isWorking)
		{
			isWorking = true;
			jug.transform.DOMove(glass.transform.position, 0.2f).OnComplete(() =>
			{
				SoundManager._instance.pouringSound(1);
				glass.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_JUICER).OnComplete(() =>
				{
					glass.GetComponent<Glass>().isFilled = true;
					isWorking = false;
					gameManager.glassFilled();
				});
			});
		}
	}

	public void placeJugOnOriginalPlace()
	{
		jug.transform.DOMove(jugPosition.position, 0.2f);
	}
}
