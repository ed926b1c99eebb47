/*
 * Holds two strings, Bar and Barcode.
 */
namespace ElroLin.Vo
{
    public class CqItem
    {
        private string Bar;
        private string Barcode;
    }
}
