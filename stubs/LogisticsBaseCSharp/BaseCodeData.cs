// Plain stand-in for the LogisticsBaseCSharp SDK's parcel record (codes, weight and size of one
// parcel as the Dahua DWS reports it). SolriRa keeps a list of them.
namespace LogisticsBaseCSharp
{
    public class BaseCodeData
    {
    }
}
