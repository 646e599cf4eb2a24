using UnityEngine;

/// <summary>
///MISCL.cs is attached to NPC object to play a sound when level button Clicked 
/// </summary>
public class MISCL : MonoBehaviour
{

    public void ButtonPopSound()
    {
        // Intended to be called from an animation event when a level button appears.
        SoundManager._instance.levelButtonAppearSound();
    }
    public void changeConditionOfCustomerToNormal()
    {
        // Puts the customer animator back into its normal state through the shared state
        // parameter.
        GetComponent<Animator>().SetInteger(GameConstants.customerState, GameConstants.normalAnimCustomer);
    }

}
