using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The profile window, which lists each achievement with its progress and goal.
/// </summary>
public class AchievementsUI : MonoBehaviour
{
    public static AchievementsUI Instance;

    //окно профиля
    public GameObject window;
    //текст со списком достижений
    public Text listText;

    //канвас окна
    Canvas canvas;

    void Awake()
    {
        Instance = this;
        canvas = GetComponent<Canvas>();
    }// Awake()

    public void ShowProfileWindow()
    {
        listText.text = "";
        foreach (AchievementsManager.Achievement achievement in AchievementsManager.achievements)
        {
            listText.text += achievement.name + ": " + achievement.progress + "/" + achievement.goal + (achievement.unlocked ? " unlocked" : "") + "\n";
        }// foreach
        window.SetActive(true);
        UIManager.SetToFront(canvas);
    }// ShowProfileWindow()

    public void Close()
    {
        window.SetActive(false);
        UIManager.Remove(canvas);
    }// Close()
}// class AchievementsUI : MonoBehaviour
