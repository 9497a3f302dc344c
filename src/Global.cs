/*
 * Keeps the selected theme in PlayerPrefs and notifies registered callbacks with it: setting Theme
 * saves the value and calls UpdateTheme, which reads it back from storage.
 */
using System;
using UnityEngine;

public static class Global
{
    public const string ThemeKey = "Global.ThemeKey";
    private static Action<Theme> registerTheme;

    private static Theme theme;
    public static Theme Theme
    {
        get
        {
            return (Theme)PlayerPrefs.GetInt(ThemeKey, 0);
        }

        set
        {
            theme = value;
            PlayerPrefs.SetInt(ThemeKey, (int)theme);
            PlayerPrefs.Save();

            UpdateTheme();
        }
    }

    public static void RegisterTheme(Action<Theme> registerTheme)
    {
        // Removing before adding keeps a callback registered once even if it is registered twice.
        Global.registerTheme -= registerTheme;
        Global.registerTheme += registerTheme;
    }

    public static void UpdateTheme()
    {
        if (registerTheme == null)
        {
            return;
        }

        registerTheme(Theme);
    }
}
