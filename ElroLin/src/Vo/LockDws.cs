/*
 * VoBase message that holds one string field, lockXX.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class LockDws: VoBase
    {
        private string lockXX;
    }
}
