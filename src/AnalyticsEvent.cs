using System;

/// <summary>
/// Unlock events sent to Google Analytics.
/// </summary>
public static class AnalyticsEvent
{
    public static void LogUnlockGameModeShowMenu(string mode)
    {
        GoogleAnalyticsV4.instance.LogEvent("Unlock Game Mode", "Show Menu", mode, 0);
    }

    public static void LogUnlockItemClickEvent(string key, string way)
    {
        GoogleAnalyticsV4.instance.LogEvent("Unlock Item Click", key, way, 0);
    }

    public static void LogUnlockItemSuccessEvent(string key, string way)
    {
        GoogleAnalyticsV4.instance.LogEvent("Unlock Item Success", key, way, 0);
    }

    // Runs log only when use is true.
    public static void CheckLogEvent(bool use, Action log)
    {
        if (use)
        {
            log();
        }
    }
}
