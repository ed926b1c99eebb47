/*
 * Package size holder whose Xl setter turns zero into a default.
 */
namespace ElroLin.Vo
{
    public class CurrentPackageSize
    {
        private int xl;
        public int Xl
        {
            get
            {
                return this.xl;
            }
            set
            {
                this.xl = value;
                // Example: setting Xl to 0 stores 100, while 5 or -3 is stored unchanged.
                if (value == 0)
                {
                    this.xl = 100;
                }
            }
        }
    }
}
