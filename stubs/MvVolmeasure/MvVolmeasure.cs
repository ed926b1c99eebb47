// Plain stand-in for Hikvision's volume-measuring SDK class MvVolmeasure.NET.MvVolmeasure (a
// handle over the native VolMeasure.dll). ElroLin creates one and names its result callback type;
// no device is driven.
using System;

namespace MvVolmeasure.NET
{
    public class MvVolmeasure
    {
        public delegate void ResultCallback(IntPtr pstResultInfo, IntPtr pUser);
    }
}
