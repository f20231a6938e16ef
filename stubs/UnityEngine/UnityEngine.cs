// Stand-in for the Unity engine.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public bool destroyed;

    /// <summary>
    /// Only sets a flag, while Unity removes the object at frame end.
    /// </summary>
    public static void Destroy(Object obj) => obj.destroyed = true;

    public static void DontDestroyOnLoad(Object target) { }

    public static GameObject Instantiate(GameObject original)
    {
        var clone = new GameObject();
        // Clones start with default fields, while Unity copies serialized values.
        foreach (var component in original.components)
            clone.Add((Component)Activator.CreateInstance(component.GetType()));
        foreach (var child in original.transform.children)
            Instantiate(child.gameObject).transform.SetParent(clone.transform, false);
        return clone;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool awake;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

public class GameObject : Object
{
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject() => transform = new Transform { gameObject = this };

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        SetActive(activeSelf);
        return component;
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        foreach (var component in components.Where(component => value && !component.awake))
        {
            component.awake = true;
            component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

public class Transform : Component
{
    public Transform parent;
    internal List<Transform> children = new();
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent, bool worldPositionStays)
    {
        // The old parent keeps this child here, while Unity detaches it.
        parent = newParent;
        newParent.children.Add(this);
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
