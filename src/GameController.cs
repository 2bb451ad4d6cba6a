/*
 * Disconnects from Photon, then loads the "home" scene when toGameScene is called.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public void toGameScene()
	{  // 切断処理
		PhotonNetwork.Disconnect();
		// 現在のタイトルシーンへ移動
		SceneManager.LoadScene("home");

	}
}
