/*
 * Small helpers for a logged toast and the current wall-clock time as Unix milliseconds.
 */
using UnityEngine;

public static class GameTools
{
    // 安卓提示（替身引擎上用 Debug.Log 显示）
    public static void AndroidToast(string msg)
    {
        Debug.Log("Toast: " + msg);
    }

    // 当前时间（毫秒）
    public static long timeInMillis()
    {
        return System.DateTimeOffset.Now.ToUnixTimeMilliseconds();
    }
}
