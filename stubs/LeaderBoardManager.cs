// Stand-in for the leaderboard and achievements sign-in service: nobody is signed in unless a
// test says so, and what would be shown is printed.
using System;

public class LeaderBoardManager
{
    public static LeaderBoardManager instance = new LeaderBoardManager();
    public bool m_bLogIn;

    public bool IsUserLogIn()
    {
        return m_bLogIn;
    }

    public void ShowLeaderBoard()
    {
        Console.WriteLine("[LeaderBoardManager] ShowLeaderBoard");
    }

    public void ShowAchievements()
    {
        Console.WriteLine("[LeaderBoardManager] ShowAchievements");
    }
}
