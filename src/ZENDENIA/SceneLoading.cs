using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes that remember the scene left, to go back to it.
/// </summary>
public static class SceneLoading
{
    private static string lastScene;

    public static void OpenScene(string name)
    {
        lastScene = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(name);
    }

    public static void backScene()
    {
        SceneManager.LoadScene(lastScene);
    }
}
