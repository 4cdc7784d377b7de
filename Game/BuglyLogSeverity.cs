/*
 * Log severity levels ordered from plain log (0) to exception (6).
 */
using UnityEngine;
public enum BuglyLogSeverity
{
    Log = 0,//原版是assert，鉴于调用日志函数，默认severity是0
    LogDebug,
    LogInfo,
    LogWarning,
    LogAssert,
    LogError,
    LogException
}
