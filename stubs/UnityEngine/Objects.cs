// Stand-in for the Unity engine, which no registry serves: objects, components and transforms, and
// the player loop and Scene view that the example and the tests drive through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    // Copies the object with its components, not its children.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        GameObject source = original as GameObject ?? (original as Component).gameObject;
        GameObject copy = new GameObject(source.name + "(Clone)");
        source.components.Skip(1).ToList().ForEach(c => copy.Add((Component)c.MemberwiseClone()));
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return original as GameObject == null ? copy.components[source.components.IndexOf(original as Component)] as T : copy as T;
    }

    public static void Destroy(Object obj, float t = 0) => Engine.StartRoutine(null, Engine.After(t, obj.Kill));

    internal virtual void Kill() => destroyed = true;
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform();
        Add(transform);
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        // Awake comes at once here, even on an inactive object; Unity waits until the object is
        // first active.
        c.Send("Awake");
        if (activeInHierarchy)
        {
            c.Send("OnEnable");
        }
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Sends no OnDisable and tells no child, unlike Unity, which sends OnDisable on deactivation
    /// and also sends OnEnable to active children.
    /// </summary>
    public void SetActive(bool value)
    {
        bool wasActive = activeSelf;
        activeSelf = value;
        if (value && !wasActive)
        {
            components.ForEach(c => c.Send("OnEnable"));
        }
    }

    /// <summary>
    /// Leaves the children alive, where Unity destroys them with their parent.
    /// </summary>
    internal override void Kill()
    {
        base.Kill();
        Engine.objects.Remove(this);
        components.ForEach(c => c.destroyed = true);
    }
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    /// <summary>
    /// Also searches inactive children, which Unity skips unless asked to include them.
    /// </summary>
    public T GetComponentInChildren<T>()
    {
        T found = GetComponent<T>();
        for (int i = 0; found == null && i < transform.children.Count; i++)
        {
            found = transform.children[i].GetComponentInChildren<T>();
        }
        return found;
    }

    // Calls this component's private or public method of that name that takes nothing, if it has one.
    internal void Send(string message) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    public void Invoke(string methodName, float time) => Engine.StartRoutine(this, Engine.After(time, () => Send(methodName)));
}

// Setting parent keeps the local values; positions leave the parents' scale out.
public class Transform : Component
{
    internal List<Transform> children = new List<Transform>();
    Transform parentTransform;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public Transform parent
    {
        get => parentTransform;
        set { parentTransform?.children.Remove(this); (parentTransform = value).children.Add(this); }
    }

    public Vector3 position
    {
        get => parent ? parent.position + parent.rotation * localPosition : localPosition;
        set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
    }

    public Quaternion rotation
    {
        get => parent ? parent.rotation * localRotation : localRotation;
        set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
    }

    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
    public Vector3 forward => rotation * Vector3.forward;

    public void Translate(Vector3 translation) => localPosition += localRotation * translation;
    public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
}

public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();
    static List<Routine> routines = new List<Routine>();
    static float time;
    static int frame;

    // Start before a first Update, Update, due coroutine steps and Invoke calls, LateUpdate; active objects only.
    public static void RunFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        frame++;
        foreach (Component c in Running().Where(c => !c.started))
        {
            c.started = true;
            c.Send("Start");
        }
        Running().ForEach(c => c.Send("Update"));
        routines.Where(r => r.Due()).ToList().ForEach(r => r.Step());
        Running().ForEach(c => c.Send("LateUpdate"));
    }

    // What the Scene view calls when it draws.
    public static void DrawGizmos() => Running().ForEach(c => c.Send("OnDrawGizmos"));

    static List<Component> Running() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

    internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
    {
        Routine routine = new Routine { owner = owner, body = body };
        routines.Add(routine);
        routine.Step();
    }

    internal static IEnumerator After(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        float due;
        int stepFrame;

        /// <summary>
        /// A routine whose owner is inactive only pauses here and resumes once the owner is active
        /// again; Unity stops the routine when the object is deactivated.
        /// </summary>
        public bool Due() => (owner == null || owner && owner.gameObject.activeInHierarchy) && stepFrame < frame && time >= due
            && !(body.Current is AsyncOperation operation && !operation.isDone);

        public void Step()
        {
            stepFrame = frame;
            if (!body.MoveNext())
            {
                routines.Remove(this);
            }
            due = time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }
}

public static class Time { public static float deltaTime; }
public class AsyncOperation { public bool isDone { get; internal set; } }

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
