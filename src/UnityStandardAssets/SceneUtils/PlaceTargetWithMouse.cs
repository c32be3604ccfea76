using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public float surfaceOffset = 1.5f;                        // How high above the surface to position the target.
        public GameObject setTargetOn;                            // An optional reference to another object that has a SetTarget function on which to set the target position.

        // Update is called once per frame
        private void Update ()
        {
            // On click, set the target position in the world.
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hitInfo;
                // Needs a camera tagged MainCamera. A click that hits no collider leaves the
                // marker where it was.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
                {
                    // Lifting along the surface normal keeps the marker clear of slopes and walls.
                    // A hit at (0,0,0) with an upward normal places it at (0,1.5,0).
                    transform.position = hitInfo.point + hitInfo.normal*surfaceOffset;

                    // send the target position onto a selected object
                    if (setTargetOn != null)
                    {
                        // Logs an error if setTargetOn has no SetTarget receiver.
                        setTargetOn.SendMessage ("SetTarget", transform);
                    }
                }
            }
        }
    }
}
