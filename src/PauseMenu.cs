using UnityEngine;

/// <summary>
/// The in-game pause menu, on the in-game UI with its canvas
/// </summary>
public class PauseMenu : MonoBehaviour
{
    private Canvas m_Canvas;            //  The menu's canvas on this object

    private void Awake ()
    {
        m_Canvas = GetComponent<Canvas>();
    }

    /// <summary>
    /// Switch the menu off: hide it and let time run again
    /// </summary>
    public void MenuOff ()
    {
        m_Canvas.enabled = false;
        Time.timeScale = 1f;
    }
}
