// Stand-in for the Unity engine (not here): ControllerScript, MainMenuListener and MySceneManager
// import these two namespaces and use nothing from them, so each holds one empty type.
namespace UnityEngine.UI
{
    public class Text
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
    }
}
