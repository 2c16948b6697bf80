// Stand-in for the Unity engine: Input, reading a keyboard and mouse state that the host or a test sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> pressedInFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> releasedInFrame = new Dictionary<KeyCode, int>();

        static Input()
        {
            Host.Resetting += Reset;
        }

        /// <summary>
        /// Both settable here, by tests and the reset; read-only in Unity.
        /// </summary>
        public static bool touchSupported { get; set; }
        public static Vector3 mousePosition { get; set; }

        // The key goes down in frame Time.frameCount (pressed between two frames: in the next one);
        // GetKeyDown is true during that frame only, GetKey until the key is released.
        public static void PressKey(KeyCode key)
        {
            held.Add(key);
            pressedInFrame[key] = Time.frameCount;
        }

        public static void ReleaseKey(KeyCode key)
        {
            held.Remove(key);
            releasedInFrame[key] = Time.frameCount;
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressedInFrame.TryGetValue(key, out int frame) && frame == Time.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return releasedInFrame.TryGetValue(key, out int frame) && frame == Time.frameCount;
        }

        // Host.Reset: every key up, no touch, mouse at the origin.
        private static void Reset()
        {
            held.Clear();
            pressedInFrame.Clear();
            releasedInFrame.Clear();
            touchSupported = false;
            mousePosition = Vector3.zero;
        }

        public static bool anyKeyDown => pressedInFrame.ContainsValue(Time.frameCount);

        // The default axes: "Horizontal" on the left/right arrows and A/D, "Vertical" on the down/up arrows and S/W.
        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Axis(KeyCode.LeftArrow, KeyCode.A, KeyCode.RightArrow, KeyCode.D);
                case "Vertical":
                    return Axis(KeyCode.DownArrow, KeyCode.S, KeyCode.UpArrow, KeyCode.W);
                default:
                    throw new UnityException("Input Axis " + axisName + " is not setup.");
            }
        }

        private static float Axis(KeyCode negative, KeyCode negativeAlt, KeyCode positive, KeyCode positiveAlt)
        {
            float value = 0f;
            if (GetKey(positive) || GetKey(positiveAlt))
            {
                value += 1f;
            }
            if (GetKey(negative) || GetKey(negativeAlt))
            {
                value -= 1f;
            }
            return value;
        }
    }
}
