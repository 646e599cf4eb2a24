/*
 * Opens a page with a short pop animation and closes it with a shrink, toggling the page and its
 * parent; it can also stop an optional animator when the page opens.
 */
using UnityEngine;
using DG.Tweening;
public class ComingUpThings : MonoBehaviour {
	[Header("GamObject")]
	public GameObject pageToOpen;
	public Animator animatorToOFF;
	void Start() {

	}
	public void tapOnOpenPage() {
		SoundManager._instance.buttonSound(1f);
		pageToOpen.transform.parent.gameObject.SetActive(true);
		pageToOpen.SetActive(true);
		if(animatorToOFF != null) {
			animatorToOFF.enabled = false;
		}
		pageToOpen.transform.DOScale(new Vector3(1.1f,1.1f,1.1f),0.2f).OnComplete(() =>
		{
			pageToOpen.transform.DOScale(Vector3.one, 0.2f);
		});
	}
	public void clickOnCrossButtonOfPage() {
		SoundManager._instance.popUpSound(1f);
		SoundManager._instance.buttonSound(1f);
		pageToOpen.transform.DOScale(new Vector3(1.1f,1.1f,1.1f),0.2f).OnComplete(() =>
		{
			// The page is left at 0.3 scale; the next open scales it back up to 1.
			pageToOpen.transform.DOScale(new Vector3(0.3f,0.3f,0.3f),0.2f).OnComplete(() =>
			{
				pageToOpen.transform.parent.gameObject.SetActive(false);
				pageToOpen.transform.gameObject.SetActive(false);
			});
		});
	}
	void Update() {

	}
}
