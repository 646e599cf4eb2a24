using UnityEngine;

/// <summary>
/// A counter spot. isOccupied and customerHoldingSpace are cleared by the leaving customer, and the
/// two times set the walk-in and walk-out tween lengths.
/// </summary>
public class CustomerStayPosition : MonoBehaviour
{
    [Header("Managers")]
    public CustomerManager customerManager;

    public Customer customerHoldingSpace;
    public bool isOccupied;
    public float timeToReachPosition;
    public float timeToOutPosition;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
