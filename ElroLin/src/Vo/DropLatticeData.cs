/*
 * VoBase message with equipment names, a statusCodes value of any object type, and an overtime
 * string.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class DropLatticeData : VoBase
    {
        private string eqNames;
        private object statusCodes;
        private string overTime;
    }
}
