using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of open windows' canvases. The top one sorts above the others, and when the last one
/// leaves the stack the game resumes.
/// </summary>
public static class UIManager
{
    //канвасы открытых окон, верхнее последнее
    static List<Canvas> windows = new List<Canvas>();

    public static void SetToFront(Canvas canvas)
    {
        Remove(canvas, false);
        canvas.sortingOrder = windows.Count == 0 ? 0 : windows[windows.Count - 1].sortingOrder + 1;
        windows.Add(canvas);
    }// SetToFront()

    public static bool isTopWindow(Canvas canvas)
    {
        return windows.Count > 0 && windows[windows.Count - 1] == canvas;
    }// isTopWindow()

    public static void Remove(Canvas canvas)
    {
        Remove(canvas, true);
    }// Remove()

    static void Remove(Canvas canvas, bool resume)
    {
        // A window destroyed with its scene leaves the stack too.
        windows.RemoveAll(window => window == canvas || window == null);
        if (resume && windows.Count == 0)
        {
            AppInfo.Instance.Pause = false;
        }// if
    }// Remove()
}// class UIManager
