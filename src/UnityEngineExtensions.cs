using UnityEngine;

public static class UnityEngineExtensions
{
    /// <summary>
    /// Get the component, if it fails to find one then add the component that it tried to return. ONLY use for commonly used components to avoid performance issues.
    /// </summary>
    /// <typeparam name="T">Type that derives from UnityEngine.Component.</typeparam>
    /// <param name="gameObject">GameObject to look for the component and then add component if necessary.</param>
    /// <returns>T.</returns>
    public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
    {
        var component = gameObject.GetComponent<T>();
        // Adds a component only when none is found, so an existing one is never duplicated. Each
        // call still pays for a lookup.
        if (component == null)
            component = gameObject.AddComponent<T>();
        return component;
    }
}
