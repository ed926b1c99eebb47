/*
 * Holds one EPC and how many times it has been read in the current trigger session.
 */
namespace Sense
{
    public class Tag
    {
        private string epc;
        private int count;
        public string Epc
        {
            get { return epc; }
            set { epc = value; }
        }
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
