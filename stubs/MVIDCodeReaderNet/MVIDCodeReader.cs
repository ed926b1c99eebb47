// Plain stand-in for Hikvision's ID code-reader SDK class MVIDCodeReader (a reader handle over the
// native SDK). ElroLin only creates one; no device is driven.
namespace MVIDCodeReaderNet
{
    public class MVIDCodeReader
    {
    }
}
