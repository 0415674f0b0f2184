/*
 * Turns a RectTransform about the world Z axis so it points at a point or a Transform, following
 * lookAtTransform every frame when one is set.
 */
using UnityEngine;

namespace HeathenEngineering.UIX
{
    [AddComponentMenu("UI/Heathen/Rotate 2D")]
    public class Rotate2D : MonoBehaviour
    {
        public Camera renderingCamera;
        public RectTransform selfRectTransform { get; private set; }

        public Transform lookAtTransform;
        Vector3 diff;
        float rot_z;
        public bool isForwardY = true;

        // Use this for initialization
        void Start()
        {
            selfRectTransform = GetComponent<RectTransform>();
        }

        // Update is called once per frame
        void Update()
        {
            if (lookAtTransform != null)
            {
                LookAt(lookAtTransform);
            }
        }

        /// <summary>
        /// Atan2 gives the direction's angle from +X in the XY plane, and subtracting 90 aims local
        /// +Y instead of +X. Relies on selfRectTransform having been set in Start.
        /// </summary>
        public void LookAt(Vector3 point)
        {
            diff = point - selfRectTransform.position;
            diff.Normalize();

            rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;

            if (isForwardY)
            {
                selfRectTransform.rotation = Quaternion.AngleAxis(rot_z - 90, Vector3.forward);
            }
            else
            {
                selfRectTransform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);
            }
        }

        public void LookAt(Transform transform)
        {
            LookAt(transform.position);
        }
    }
}
