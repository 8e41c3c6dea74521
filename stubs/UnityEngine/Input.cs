// Stand-in for the Unity engine: touch input, and the camera that maps the screen to the
// world. The host sets the touches in Engine.touches before each frame.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public class Camera : Component
    {
        public float pixelsPerUnit = 100f;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3(position.x / pixelsPerUnit, position.y / pixelsPerUnit, position.z);
    }
}
