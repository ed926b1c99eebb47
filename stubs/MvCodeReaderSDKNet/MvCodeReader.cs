// Plain stand-in for Hikvision's code-reader SDK class MvCodeReader (a camera handle over the
// native MvCodeReaderCtrl.dll). Only the nested types ElroLin's fields name; no device is driven.
using System;

namespace MvCodeReaderSDKNet
{
    public partial class MvCodeReader
    {
        public delegate void cbExceptiondelegate(uint nMsgType, IntPtr pUser);

        public enum MvCodeReaderGvspPixelType
        {
            PixelType_CodeReader_Gvsp_Undefined = -1,
            PixelType_CodeReader_Gvsp_Mono8 = 0x01080001,
            PixelType_CodeReader_Gvsp_Jpeg = unchecked((int)0x80180001),
        }
    }
}
