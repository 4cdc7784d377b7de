// Stand-in for Unity (not Unity): CrashReport; a stand-in player keeps no crash reports.
using System;
namespace UnityEngine
{
    public sealed class CrashReport
    {
        public string text { get; private set; }
        public DateTime time { get; private set; }
        public static CrashReport[] reports { get { return new CrashReport[0]; } }
        public static void RemoveAll() { }
    }
}
