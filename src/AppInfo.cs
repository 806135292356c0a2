using UnityEngine;

/// <summary>
/// The app's own settings: the player's name and the pause, which stops game time.
/// </summary>
public class AppInfo
{
    public static AppInfo Instance = new AppInfo();

    //имя игрока
    public string PlayerName = "Player";

    //пауза
    public bool Pause
    {
        get { return Time.timeScale == 0; }
        set { Time.timeScale = value ? 0 : 1; }
    }// Pause
}// class AppInfo
