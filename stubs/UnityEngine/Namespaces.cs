// Stand-in for the UnityEngine namespaces the scripts import without using a member of them.
namespace UnityEngine.SocialPlatforms { internal static class Namespace { } }
namespace UnityEngine.EventSystems { internal static class Namespace { } }
namespace UnityEngine.SceneManagement { internal static class Namespace { } }
