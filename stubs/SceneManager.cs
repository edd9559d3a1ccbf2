// Stand-in for the Unity engine's scene loading: the scenes are those that the host put into Engine.scenes.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName)
    {
        if (!Engine.scenes.TryGetValue(sceneName, out var build))
            throw new ArgumentException($"Scene '{sceneName}' is not in the build settings");
        foreach (var g in Engine.objects.ToList()) Object.Destroy(g);
        build();
    }
}
