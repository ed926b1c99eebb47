// Plain stand-in for the volume SDK's exception callback type (raised by the native SDK when a
// device drops). ElroLin keeps one in a field.
using System;

namespace MvVolmeasure
{
    public delegate void ExceptionCallback(uint nMsgType, IntPtr pUser);
}
