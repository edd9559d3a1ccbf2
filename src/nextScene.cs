/*
 * Switches to the scene named Kitchen, which must be in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class nextScene : MonoBehaviour
{
    public void Next()
    {
        SceneManager.LoadScene("Kitchen");
    }
}
