// Stand-in for the Unity engine (not the real engine), written for this project:
// scene loading by build index, through the builders registered with Host.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.RequestLoadAsync(sceneBuildIndex);
    }
}

// Imported by GameService.cs; nothing from it is used.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
