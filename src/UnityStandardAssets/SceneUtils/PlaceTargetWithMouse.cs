using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;

        /// <summary>
        /// Distance along the surface normal, so the marker sits 1.5 units off the surface that was
        /// hit.
        /// </summary>
        public float surfaceOffset = 1.5f;

        // Update is called once per frame
        private void Update()
        {
			if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            // We need to actually hit an object
            RaycastHit hit;
            if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)
                )
            {
                return;
            }

            // Place the object on the hit point with the normal adjusted by the offset
            transform.position = hit.point + hit.normal*surfaceOffset;
            if (setTargetOn != null)
            {
                // The receiver needs a SetTarget method taking a Transform, or Unity logs an
                // error.
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
