// Stand-in for Unity's scene manager, the ads service (never ready), the post-processing helper and
// the EventSystems namespace.
namespace UnityEngine.SceneManagement
{
    // The scene is replaced at the end of the frame (EngineLoop.Frame); the host builds it.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineLoop.RequestScene(sceneName); }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) { return false; }
        public static void Show(string placementId) { }
    }
}

namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj) { Object.Destroy(obj); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
