using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match menu. OnEnd shows the end panel with the result and pauses the game, and Replay hides it
/// and raises OnReplaySuccess, so the cores restore their HP.
/// </summary>
public class GameMenu : MonoBehaviour
{
    public static GameMenu Instance;

    //событие перезапуска матча
    public event System.Action OnReplaySuccess;

    //панель конца игры
    public GameObject endPanel;
    //текст результата
    public Text resultText;

    //канвас меню
    Canvas canvas;

    void Awake()
    {
        Instance = this;
        canvas = GetComponent<Canvas>();
    }// Awake()

    public void OnEnd(bool win, int score, int earnedCoins, int levelIndex)
    {
        // The score adds to the user's own score. earnedCoins and levelIndex (-1 for a match outside
        // any level) are carried, but nothing shows them.
        Multiplayer.Users.ScoreRealUser += score;
        resultText.text = XLocalization.Get(win ? "Victory" : "Defeat");
        endPanel.SetActive(true);
        UIManager.SetToFront(canvas);
        AppInfo.Instance.Pause = true;
    }// OnEnd()

    public void Replay()
    {
        endPanel.SetActive(false);
        UIManager.Remove(canvas);
        AppInfo.Instance.Pause = false;
        if (OnReplaySuccess != null)
        {
            OnReplaySuccess();
        }// if
    }// Replay()
}// class GameMenu : MonoBehaviour
