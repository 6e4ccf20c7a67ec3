/*
 * Loads the scene named Scene1, by name, when PlayGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    public void PlayGame()
    {
        Application.LoadLevel("Scene1");
    }
}
