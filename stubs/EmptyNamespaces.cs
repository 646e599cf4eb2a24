// Stand-in for the namespaces of TextMeshPro, PowerTools QuickTween, Unity IAP (Purchasing
// Extension), Unity's SocialPlatforms and UnityWebRequest (Networking): the game's files only
// import them and use nothing from them.
namespace TMPro
{
}

namespace PowerTools.QuickTween
{
}

namespace UnityEngine.Purchasing.Extension
{
}

namespace UnityEngine.SocialPlatforms
{
}

namespace UnityEngine.Networking
{
}
