/*
 * Shared stores: a blocking collection of abnormal items awaiting report, and the latest size and
 * weight per code.
 */
using System.Collections.Concurrent;
using common.Models;

namespace common.Managers
{
    /// <summary>
    /// 异常件：待上报的异常件列表，以及按条码记下的包裹尺寸重量
    /// </summary>
    public static class AbnormalManager
    {
        /// <summary>
        /// BlockingCollection lets a consumer wait in Take until a producer adds an item.
        /// </summary>
        public static readonly BlockingCollection<AbnormalItem> AbnormalList = new BlockingCollection<AbnormalItem>();

        public static readonly ConcurrentDictionary<string, PackageData> PackageInfos = new ConcurrentDictionary<string, PackageData>();

        public static void SetNorrarelPackageInfo(string code, PackageData packageData)
        {
            // The indexer replaces any earlier entry for the same code.
            PackageInfos[code] = packageData;
        }
    }
}
