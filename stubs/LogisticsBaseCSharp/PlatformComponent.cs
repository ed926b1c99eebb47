// Plain stand-in for the LogisticsBaseCSharp SDK's device component entry (one camera or scale
// of the Dahua platform). SolriRa keeps a list of them.
namespace LogisticsBaseCSharp
{
    public class PlatformComponent
    {
    }
}
