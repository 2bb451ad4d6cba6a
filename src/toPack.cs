/*
 * Loads the "pack" scene by name when toGameScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class toPack : MonoBehaviour
{
    public void toGameScene()
    {
        SceneManager.LoadScene("pack");
    }

}
