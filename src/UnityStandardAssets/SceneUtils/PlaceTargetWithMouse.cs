using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    // this is a utility script that can be used to allow a level designer
    // to place targets in the environment
    // it raycasts from the camera and if it hits something it puts
    // the target at the hit position.
    // it also provides a height field so you can control how high above whatever
    // surface the point should be.
    // usefuly for placing grenade targets, since you can directly see if they are for grass, floor or rock.
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        /// <summary>
        /// SendMessage expects a SetTarget method on that object, and it logs an error if no
        /// receiver exists.
        /// </summary>
        public GameObject setTargetOn;          // Typically the target group needs the new target set.
        /// <summary>
        /// The offset is applied along the surface normal. For example, a floor hit at (0,0,0) with
        /// an upward normal places the target at (0,1.5,0).
        /// </summary>
        public float surfaceOffset = 1.5f;      // Height we should be above the surfaces.
       
        /// <summary>
        /// Camera.main needs a camera tagged MainCamera, and clicks are polled here every frame.
        /// </summary>
        void Update()
        {
            // we send the message to the game object that will
            // place target points, if the user clicks the mouse
            if (Input.GetMouseButtonDown(0))
            {
                // we ray cast from the camera through the mouse position.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                
                // If the ray hits nothing, the target stays where it was and no message is sent.
                if (Physics.Raycast(ray, out hit))
                {
                    // Move the target to the position we hit, plus the offset in the direction of the normal of the surface.
                    transform.position = hit.point + (hit.normal * surfaceOffset);

                    // Allow sending the new target to any monobehaviour as required.
                    if (setTargetOn != null) setTargetOn.SendMessage("SetTarget", transform);
                }

            }
        }
    }
}
