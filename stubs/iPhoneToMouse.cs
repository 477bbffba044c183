// Stand-in for iPhoneToMouse, the touch-screen reader: the host feeds one touch a frame.
using UnityEngine;

public class iPhoneToMouse
{
    public class pos
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>This frame's touch, or null.</summary>
    public static pos touch;

    public static int touchCount { get { return touch == null ? 0 : 1; } }

    public static pos GetTouch(int index)
    {
        return touch;
    }
}
