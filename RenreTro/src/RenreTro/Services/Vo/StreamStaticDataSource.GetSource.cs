/*
 * Returns the stream held by this data source.
 */
namespace RenreTro.Services.Vo
{
    public partial class StreamStaticDataSource
    {
        public System.IO.Stream GetSource()
        {
            return stream;
        }
    }
}
