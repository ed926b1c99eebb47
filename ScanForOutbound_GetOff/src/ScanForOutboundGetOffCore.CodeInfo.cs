/*
 * Declares private state of the nested CodeInfo class: last source, lattice, remark and option
 * values, errorFlag2, empCode2, the current lattice organisation code and name, and the
 * isAllowUpload2 and isHKJ2 flags.
 */
namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore
    {
        public partial class CodeInfo
        {
            // Backing fields of the CodeInfo properties in ScanForOutboundGetOffCore.TcpLattice.cs.
            private string lastSourceCode;
            private string errorFlag2;
            private string lastLatticeCode;
            private string empCode2;
            private string lastRemarkText;
            /// <summary>
            /// Being bool fields, isAllowUpload2 and isHKJ2 start as false until something assigns
            /// them.
            /// </summary>
            private bool isAllowUpload2;
            private string lastOptFlag;
            private string currentLatticeOrgCode2;
            private string currentLatticeOrgName2;
            private bool isHKJ2;
        }
    }
}
