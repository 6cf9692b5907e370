// Stand-in for the play service's sign-in and leaderboards (not the service): sign-in is accepted,
// and submitted scores are logged and kept, the last one with its board.
using UnityEngine;

public class MinePlayService : MonoBehaviour
{
    internal int lastScore = -1;
    internal string lastLeaderboard;

    public void ConnectPlayService()
    {
        Debug.Log("PlayService: signed in");
        gameObject.SendMessage("PlayerConnectd", SendMessageOptions.DontRequireReceiver);
    }

    public void SubmitScore(int score)
    {
        lastScore = score;
        lastLeaderboard = GameState.currentLeaderboardID;
        Debug.Log("PlayService: score " + score + " submitted to " + lastLeaderboard);
    }
}
