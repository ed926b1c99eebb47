// Plain stand-in for Dahua's LogisticsWrapper (the DWS device manager of the LogisticsBaseCSharp
// SDK). SolriRa and ElroLin hold one in a field; no device is driven.
namespace LogisticsBaseCSharp
{
    public class LogisticsWrapper
    {
    }
}
