/*
 * Stand-in for the Unity engine's value types and small static classes that the game's scripts
 * call: Vector2, Vector3, Quaternion, Color, Rect, Mathf, Random, Time, Screen, GUI, GUIStyle,
 * ScaleMode, Debug and Application. GUI draws nothing: the Engine records each call as the screen.
 */
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public override string ToString() => $"({x:0.0}, {y:0.0})";
    }

    public struct Vector3
    {
        /// <summary>
        /// Holds no coordinates, unlike Unity's Vector3 with x, y and z; zero is only the default
        /// value.
        /// </summary>
        public static Vector3 zero => new Vector3();
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            // A negative t leaves a negative remainder, which is returned as it is; Unity first
            // wraps t into 0 to twice the length. For example, t = -1 and length 2 give -1 here
            // and 1 in Unity.
            float r = t % (length * 2);
            return r <= length ? r : length * 2 - r;
        }

        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);

        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 480;
        public static int height { get; set; } = 800;
    }

    public enum ScaleMode
    {
        StretchToFill
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Engine.Draw(position, image, true);
            return Engine.Hit(position);
        }

        public static void DrawTexture(Rect position, Texture image) => Engine.Draw(position, image, false);

        /// <summary>
        /// Scale mode and alpha blending are ignored; the call is recorded exactly like the
        /// two-argument form.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => Engine.Draw(position, image, false);

        /// <summary>
        /// The text is dropped and only an untextured rectangle is recorded, whereas Unity draws
        /// the text in the box.
        /// </summary>
        public static void Box(Rect position, string text) => Engine.Draw(position, null, false);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.LoadLevel(name);

        // There is no browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }
}
