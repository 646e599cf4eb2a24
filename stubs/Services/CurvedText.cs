// Stand-in for the CurvedText UI effect (text laid out along a curve): here a plain UI Text.
using UnityEngine.UI;

public class CurvedText : Text
{
}
