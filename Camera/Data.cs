/*
 * FilterFlag is 1 when CodeReader read the same code just before, else 0.
 */
namespace Camera
{
    /// <summary>
    /// 相机读到的一个条码
    /// </summary>
    public class Data
    {
        public string CodeInfo { get; set; }

        public int FilterFlag { get; set; }
    }
}
