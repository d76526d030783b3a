// Small helpers the scene builders share: objects by name under a parent, with a tag and components.
using UnityEngine;

public static class B
{
    /// <summary>A new object named <paramref name="name"/>, under <paramref name="parent"/> when given.</summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>A new object at a local position.</summary>
    public static GameObject Obj(string name, GameObject parent, float x, float y, string tag = null)
    {
        GameObject go = Obj(name, parent, tag);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
}
