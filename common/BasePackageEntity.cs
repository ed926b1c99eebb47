/*
 * Base class that gives package records a single settable IsPackage flag.
 */
namespace common
{
    /// <summary>
    /// 包裹记录的基类：是否集包
    /// </summary>
    public class BasePackageEntity
    {
        public bool IsPackage { get; set; }
    }
}
