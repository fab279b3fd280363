using UnityEngine;

/// <summary>
/// Simple utility class to load the in-game UI scene on top on level start
/// </summary>
public class MenuSceneLoader : MonoBehaviour
{
    public GameObject menuUI;           //  Refernce to in game UI Prefab

    private GameObject m_Go;            //  Instance of the in game UI prefab

    /// <summary>
    /// Upon waking, check to see if the in game UI exists, if not, instantiate it
    /// </summary>
    private void Awake ()
    {
        // m_Go starts null on every new component, so each loader instantiates its own copy of
        // menuUI.
        if(m_Go == null)
            m_Go = Instantiate (menuUI);
    }
}
