/*
 * Base for a tappable scene item holding its price, id, name and unlock settings; its click
 * handler does nothing here and is virtual for derived types.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;


public class TappingItems : MonoBehaviour, IPointerClickHandler
{

    [Header("Other Variables")]
    public int priceOfItem;
    public string idOfItem;
    public string nameOfItem;
    public bool isClickable;
    public bool byDefaultUnlock;
    public GameObject unlockParticles;

    void Start()
    {
        
    }
	public virtual void OnPointerClick(PointerEventData eventData)
    {
        
    }
}
