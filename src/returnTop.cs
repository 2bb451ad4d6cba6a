/*
 * Loads the "top" scene by name when toGameScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class returnTop : MonoBehaviour
{
    public void toGameScene()
    {
        SceneManager.LoadScene("top");

    }
}
