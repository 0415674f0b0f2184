using UnityEngine;

namespace HeathenEngineering.UIX
{
    /// <summary>
    /// The scene's UI root and camera, and the pointer state that Pointer_Manager follows when it
    /// is not in self test.
    /// </summary>
    public class UI_Manager : MonoBehaviour
    {
        public static UI_Manager instance;

        public RectTransform MainUIXRoot;
        public Camera MainUIXCamera;
        public bool showUIXPointer = true;
        public bool showHardwarePointer;
        public Vector2 UIXPointerPosition;

        // Set in Awake so that Pointer_Manager's Start finds it.
        void Awake()
        {
            instance = this;
        }

        // Keeps the pointer at the mouse's point in MainUIXRoot.
        void Update()
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MainUIXRoot, Input.mousePosition, MainUIXCamera, out UIXPointerPosition);
        }
    }
}
