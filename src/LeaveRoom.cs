/*
 * Disconnects from Photon and loads the "home" scene when LeaveGame is called.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LeaveRoom : MonoBehaviour
{
    public void LeaveGame()
    {  // 切断処理
        PhotonNetwork.Disconnect();
        // 現在のタイトルシーンへ移動
        SceneManager.LoadScene("home");

    }
}
