/*
 * Declares a component whose only member is a static field of its own type.
 */
using UnityEngine;

public class AchievmentAndLeaderBoard : MonoBehaviour
{
    public static AchievmentAndLeaderBoard instance;
}
