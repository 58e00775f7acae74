// Stand-in for NGUI's NGUITools and Localization.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject) Object.Instantiate(prefab);
        var t = go.transform;
        // A null parent throws here, while NGUI leaves the copy unparented.
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    // Cameras here draw every layer (Unity's default mask): the one placed on that layer is taken, else the main one.
    public static Camera FindCameraForLayer(int layer)
    {
        return System.Array.Find(Object.FindObjectsOfType<Camera>(), c => c.gameObject.layer == layer) ?? Camera.main;
    }
}

// The project ships no NGUI localization file, so no key has a translation and a key reads as itself.
public static class Localization
{
    public static bool Exists(string key)
    {
        return false;
    }

    public static string Get(string key)
    {
        return key;
    }
}
