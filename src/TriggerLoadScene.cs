/*
 * Loads a scene by name or by build index through SceneManager, either at once or after a UiFader
 * completes its fade. The fader variants store the scene and mode in cache fields. They then give
 * the fader a parameterless callback that reads those fields when the fade completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement ;

public class TriggerLoadScene : GameObjectBase
{
    /// <summary>
    /// Only the cached-load callbacks read these fields. A second fader call made before the first
    /// fade completes overwrites them, so the callback loads the most recently requested scene.
    /// </summary>
    private int cacheSceneInt;
    private LoadSceneMode cacheLoadSceneMode = LoadSceneMode.Additive;
    private string cacheSceneString = string.Empty;

    void LoadThisScene_string_fromCache()
    {
        LoadThisScene_string(
            cacheSceneString,
            cacheLoadSceneMode
            );
    }

    void LoadThisScene_int_fromCache()
    {
        LoadThisScene_int(
                    cacheSceneInt,
                    cacheLoadSceneMode
                    );
    }


    public void LoadThisScene_string(string thisScene, LoadSceneMode style)
    {
        SceneManager.LoadScene(thisScene, style);
    }
    public void LoadThisScene_int(int thisScene, LoadSceneMode style)
    {
        SceneManager.LoadScene(thisScene, style);
    }

    public void LoadThisScene_string_withFader(UiFader fader, string thisScene, LoadSceneMode style)
    {
        cacheLoadSceneMode = style;
        cacheSceneString = thisScene;
        fader.FadeThisAndCallOnComplete(true, LoadThisScene_string_fromCache);
    }
    public void LoadThisScene_int_withFader(UiFader fader, int thisScene, LoadSceneMode style)
    {
        cacheLoadSceneMode = style;
        cacheSceneInt = thisScene;
        fader.FadeThisAndCallOnComplete(true, LoadThisScene_int_fromCache);
    }

    /// <summary>
    /// Application.Quit has no effect while running in the Unity Editor.
    /// </summary>
    public void Quit()
    {
        Application.Quit();
    }
}
