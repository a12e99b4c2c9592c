namespace KpSceneManager
{
    /// <summary>
    /// How KpSceneLoader loads a scene.
    /// </summary>
    public enum Kp_SCENE_LOAD_MODE
    {
        // the new scene replaces the loaded ones (DontDestroyOnLoad objects stay)
        LoadSceneSingle = 1
    }
}
