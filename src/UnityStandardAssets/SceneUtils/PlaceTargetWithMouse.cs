/*
 * On each left click, casts a ray from the main camera through the cursor and, if it hits a
 * collider, moves this object onto the hit surface and reports the new position to the target
 * object.
 */
using UnityEngine;


namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        // this script simply places an object (target) where the mouse ray
        // hits a collider

        public GameObject setTargetOn; // a script on this gameobject (if any) will receive the new target position
        public float surfaceOffset = 1.5f; // the distance to maintain between the surface and this object


        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }

            // Offsets along the surface normal, so with an offset of 1.5 a hit on a flat floor
            // puts the object 1.5 units above it.
            transform.position = hit.point + hit.normal*surfaceOffset;

            if (setTargetOn != null)
            {
                // SendMessage calls any SetTarget method on the target's scripts and passes this
                // transform.
                setTargetOn.SendMessage ("SetTarget", transform);
            }
        }
    }
}
