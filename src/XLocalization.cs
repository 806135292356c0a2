using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts in the system language. The table holds Russian, and any other language gets the key itself.
/// </summary>
public static class XLocalization
{
    //русские тексты по ключам
    static readonly Dictionary<string, string> russian = new Dictionary<string, string>
    {
        { "Your score", "Ваш счёт" },
        { "My score in this game", "Мой счёт в этой игре" },
        { "Victory", "Победа" },
        { "Defeat", "Поражение" },
        { "Test notification", "Тестовое уведомление" },
    };

    public static string Get(string key)
    {
        string text;
        if (Application.systemLanguage == SystemLanguage.Russian && russian.TryGetValue(key, out text))
        {
            return text;
        }// if
        return key;
    }// Get()
}// class XLocalization
