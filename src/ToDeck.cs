/*
 * Loads the "DeckEdit" scene when toGameScene is called, with no checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToDeck : MonoBehaviour
{
    public void toGameScene()
    {

        SceneManager.LoadScene("DeckEdit");


    }
}
