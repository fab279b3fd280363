using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A class to provide exposed methods to perform scene and URL loading from UI
/// Used by In game pause menu and NUX menu
/// </summary>
public class SceneAndURLLoader : MonoBehaviour
{
    private PauseMenu m_PauseMenu;                  //  In game pause menu object

    /// <summary>
    /// Upon waking, attempt to retrieve the in game pause menu object from the child UI prefab
    /// Note: Used for In game pause menu
    /// </summary>
    private void Awake ()
    {
        // GetComponentInChildren also checks this object itself. The lookup runs once, and the
        // result is null if no PauseMenu exists then.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    /// <summary>
    /// Exposed method to load requested scene (used by UI buttons)
    /// </summary>
    /// <param name="sceneName">Scene name to load</param>
    public void SceneLoad(string sceneName)
    {
        // SceneLoad depends on the PauseMenu found in Awake. The menu is switched off before the
        // new scene replaces this one.
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene( sceneName );
    }

    /// <summary>
    /// Exposed method to load requested URL (used by UI buttons)
    /// </summary>
    /// <param name="url">URL to load</param>
    public void LoadURL(string url)
    {
        // The URL is handed to the platform unchanged.
        Application.OpenURL(url);
    }
}
