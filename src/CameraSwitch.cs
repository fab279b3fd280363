/*
 * Keeps exactly one object from the array active and shows its name in a text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;

    private int m_CurrentActiveObject;

    void OnEnable ()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera()
        {
        // After the last index this wraps to 0, so with three objects, index 2 goes to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;

        text.text = objects[m_CurrentActiveObject].name;
    }
}
