using Photon.Pun;
using Photon.Realtime;
using UnityEngine;

/// <summary>
/// Battle scene start: shows the matching panel, connects, joins or creates a room for two and starts the game
/// once the opponent is in.
/// </summary>
public class MatchingManager : MonoBehaviourPunCallbacks
{
    void Start()
    {
        GameObject uiManager = GameObject.Find("UIManager");
        uiManager.GetComponent<UIController>().ActiveMatching();
        PhotonNetwork.ConnectUsingSettings();
    }

    public override void OnConnectedToMaster()
    {
        PhotonNetwork.JoinRandomOrCreateRoom(roomOptions: new RoomOptions { MaxPlayers = 2 });
    }

    public override void OnJoinedRoom()
    {
        StartIfFull();
    }

    public override void OnPlayerEnteredRoom(Player newPlayer)
    {
        StartIfFull();
    }

    //二人揃ったらゲームスタート
    void StartIfFull()
    {
        if (PhotonNetwork.PlayerList.Length < 2)
        {
            return;
        }
        GameObject uiManager = GameObject.Find("UIManager");
        uiManager.GetComponent<UIController>().InactiveMatching();
        GameManager.instance.StartGame();
    }
}
