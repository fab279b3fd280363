/*
 * Forwards its End and Begin calls to the linked Boat.
 */
using UnityEngine;

public class Ending : MonoBehaviour
{

    public Boat boat;
    public void End()
    {
        boat.Endofanimation();
    }
    public void Begin()
    {
        boat.Begin();
    }
}
