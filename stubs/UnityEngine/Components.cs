// Stand-in for the Unity engine, which no registry serves: plain components, which print what they play
// or draw, and the input that the example and the tests set as the device would.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1;
    public bool isPlaying;

    public void Play() { isPlaying = true; Say("plays " + clip?.name); }
    public void Stop() { isPlaying = false; Say("stops"); }
    public void PlayOneShot(AudioClip clip) => Say($"plays {clip?.name} once");
    void Say(string what) => Console.WriteLine($"[audio] {gameObject.name} {what}");
}

public static class Gizmos
{
    public static Color color;
    public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"[gizmo] {color} wire sphere at {center}, radius {radius}");
    public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"[gizmo] {color} line from {from} to {to}");
}

public class CanvasGroup : Component { public float alpha = 1; }

// Has no state machine, so a trigger stays set.
public class Animator : Component
{
    HashSet<string> triggers = new HashSet<string>();
    public void SetTrigger(string name) => triggers.Add(name);
    public bool GetBool(string name) => triggers.Contains(name);
}

public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; }

public enum ForceMode { Impulse }

// Only impulses; moves its object by its velocity each frame, with no gravity or collisions.
public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (1 / mass);
    void Update() => transform.position += velocity * Time.deltaTime;
}

public class WheelCollider : Component { }

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Input
{
    public static Touch[] touches = new Touch[0];
    public static Gyroscope gyro = new Gyroscope();
    public static int touchCount => touches.Length;
}

public struct Touch { public Vector2 position, deltaPosition; public TouchPhase phase; }
public enum TouchPhase { Began, Moved, Ended }
public class Gyroscope { public Quaternion attitude = Quaternion.identity; }
public static class Screen { public static int width = 1920; }
public enum CursorLockMode { None, Locked }
public static class Cursor { public static CursorLockMode lockState; }

// Only the Editor reads these.
public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
public class DisallowMultipleComponent : Attribute { }
public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName, int order) { } }
