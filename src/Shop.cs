/*
 * Button ID 1 enables the animator; End sets a flag so the next Update disables it again.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{

    public Animator anim;
    public void Buttons(int ID)
    {
        if (ID == 1)
        {
            anim.enabled = true;
            end = false;
        }
    }
    bool end;
    public void Update()
    {
        if (end)
            anim.enabled = false;
    }
    public void End()
    {
        end = true;
    }
}
