// Stand-in for the Android activity plug-in (SsxActivity) written for this project.
using System.Collections.Generic;

public static class SsxActivity
{
    static readonly List<object> listeners = new List<object>();

    public static void removeAllListeners() => listeners.Clear();
}
