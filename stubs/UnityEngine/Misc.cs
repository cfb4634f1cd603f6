// Stand-in for the Unity engine: input, time, log, animator, materials, resources, coroutine waits
// and quitting, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { C, E, Q }

    // Set by the host for each frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool rightButton;
        internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !last.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 1 && rightButton;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // The player's log goes to standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    // The start state is the host's, as a controller asset would give it.
    public class Animator : Component
    {
        public string state;

        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) => name == state;
    }

    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    // The prefabs that the host put under their names.
    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.GetValueOrDefault(path);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}
