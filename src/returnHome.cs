/*
 * Loads the "home" scene by name when toGameScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class returnHome : MonoBehaviour
{
    public void toGameScene()
    {
        SceneManager.LoadScene("home");
    }

}
