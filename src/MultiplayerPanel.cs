/*
 * Keeps a single panel window. ShowLeaderboard loads it from the Resources prefab when none
 * exists, pauses the app through AppInfo and brings its canvas to the front in UIManager. Close,
 * or Escape, removes the canvas and destroys the panel. Instance and the static canvas are shared
 * by every call.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class MultiplayerPanel : MonoBehaviour
{
    private const string PREFAB_NAME = "MultiplayerPanel";

    public static MultiplayerPanel Instance = null;
    static Canvas canvas;

    private void Awake()
    {
        // Validate singleton instance
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }// if

        // For a duplicate, Instance is still the first panel, so the canvas taken here and raised
        // to the front is the surviving one.
        canvas = Instance.GetComponent<Canvas>();

        // Set position above all other windows
        UIManager.SetToFront(canvas);
    }// Awake()

    private void Update()
    {
        // Escape closes the panel only while its canvas is the top window, so it does not close
        // from beneath another window.
        if(UIManager.isTopWindow(canvas))
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Close();
            }// if
        }// if
    }// Update()

    public static void ShowLeaderboard()
    {
        // Validate singleton instance
        if (Instance == null)
        {
            // Unity makes a destroyed object compare equal to null, so after Close this branch
            // loads the panel again.
            MultiplayerPanel prefab = Resources.Load<MultiplayerPanel>(PREFAB_NAME);

            if (prefab != null)
            {
                // Instantiate runs the new panel's Awake at once, which already sets Instance and
                // canvas before the next line.
                MultiplayerPanel panel = Instantiate(prefab);

                Instance = panel;
            }
            else
            {
                Debug.LogError("[MultiplayerPanel] Missing prefab");
            }// if
        }// if

        AppInfo.Instance.Pause = true;

        // Set position above all other windows
        UIManager.SetToFront(canvas);
    }// ShowLeaderboard()

    public static void CloseLeaderBoard()
    {
        if(Instance != null)
        {
            Instance.Close();

            UIManager.Remove(canvas);
        }// if
    }// CloseLeaderBoard()

    public void Sharing()
    {
        SharingUI.Instance.Show(XLocalization.Get("Your score") + " "+ Multiplayer.Users.ScoreRealUser.ToString(), string.Empty, string.Empty, XLocalization.Get("My score in this game") + " " + Multiplayer.Users.ScoreRealUser.ToString(),
            delegate (Facebook.Unity.IShareResult result)
            {
                print("Facebook sharing complete");
            },
            delegate (bool success)
            {
                print("Twitter sharing complete");
            });
    }// Sharing()

    public void AchievementsButton()
    {
        if (AchievementsUI.Instance != null)
        {
            AchievementsUI.Instance.ShowProfileWindow();
        }// if
    }// AchievementsButton()

    public void Close()
    {
        UIManager.Remove(canvas);

        Destroy(gameObject);
    }// Close()
}// class MultiplayerPanel
