/*
 * Defines the nested CodeInfo model. Its properties read and write fields declared elsewhere in
 * the partial class, several of them under different names: for example, SortingChute stores into
 * lastSourceCode and serverTime stores into lastOptFlag. Most of the current-prefixed properties
 * are read-only views over other members. No setter validates or converts its value, so strings,
 * including null, are stored exactly as given.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Media;
using Microsoft.Win32;

using MyTcpSocket;
using BizEntity;
using HttpTransport;
using NorrarelWebViewFramework;
using Global;
using MyWebSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CefSharp;
using ScanForOutbound_GetOff.Vo;
using CloneExtensions;
using PostSharp;

using NORRAREL.Automation.Model.HttpModel;
using NORRAREL.Automation.Model.BusinessModel;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        #region TCP箱格相关(模型、方法)

        /// <summary>
        /// TCP箱格信息 (箱号-模型)
        /// </summary>
        public partial class CodeInfo
        {
            /// <summary>
            /// 箱格号
            /// </summary>
            public string SortingChute
            {
                get { return this.lastSourceCode; }
                set
                {
                    // This writes the same field that currentGeKou reads, so setting SortingChute
                    // also changes currentGeKou.
                    this.lastSourceCode = value;
                }
            }

            /// <summary>
            /// 错误标记描述 (NORMAL、SCREEN、FORCE)
            /// </summary>
            public string errorFlag
            {
                get { return this.errorFlag2; }
                set
                {
                    this.errorFlag2 = value;
                }
            }

            /// <summary>
            /// 操作描述(BUCKLE、WITHDRAWN、UPDATE、CANCLE)
            /// </summary>
            public string optFlag
            {
                // optFlag is backed by lastLatticeCode, not by a field named after the operation
                // flag, so code that reads lastLatticeCode directly sees the operation value.
                get { return this.lastLatticeCode; }
                set
                {
                    this.lastLatticeCode = value;
                }
            }

            /// <summary>
            /// 操作员工号
            /// </summary>
            public string empCode
            {
                get { return this.empCode2; }
                set
                {
                    this.empCode2 = value;
                }
            }

            /// <summary>
            /// 目的地网点（点码）
            /// </summary>
            public string latticeOrgCode
            {
                get
                {
                    // latticeOrgCode uses lastRemarkText and is independent of
                    // currentLatticeOrgCode, which uses currentLatticeOrgCode2; setting one leaves
                    // the other unchanged.
                    return this.lastRemarkText;
                }
                set
                {
                    this.lastRemarkText = value;
                }
            }

            /// <summary>
            /// 是否可以上传分拣信息（即扫描的箱格不在当前集包中）
            /// </summary>
            public bool isAllowUpload
            {
                get
                {
                    return this.isAllowUpload2;
                }
                set
                {
                    this.isAllowUpload2 = value;
                }
            }

            /// <summary>
            /// 服务器返回此箱格的时间
            /// </summary>
            public string serverTime
            {
                get
                {
                    // The server time is kept as the raw string in lastOptFlag and is never parsed
                    // here.
                    return this.lastOptFlag;
                }
                set
                {
                    this.lastOptFlag = value;
                }
            }

            /// <summary>
            /// 获取当前集包箱格号
            /// </summary>
            public string currentGeKou
            {
                get
                {
                    // This has no setter and no field of its own; it always returns whatever
                    // SortingChute currently holds.
                    return SortingChute;
                }
            }

            /// <summary>
            /// 获取当前集包袋头笔
            /// </summary>
            public string currentDaTouBi
            {
                get
                {
                    // This passes through DestinationLabel unchanged; its value depends entirely
                    // on how that member is set.
                    return DestinationLabel;
                }
            }

            /// <summary>
            /// 获取当前集包目的地四段码
            /// </summary>
            public string currentDestOrgCode
            {
                get
                {
                    return destOrgCode;
                }
            }

            /// <summary>
            /// 获取当前集包目的地点码(箱格点码用)
            /// </summary>
            public string currentLatticeOrgCode
            {
                get
                {
                    return this.currentLatticeOrgCode2;
                }
                set
                {
                    // Unlike most current-prefixed properties, this one and currentLatticeOrgName
                    // have their own fields and setters, so they must be assigned explicitly.
                    this.currentLatticeOrgCode2 = value;
                }
            }

            public string currentLatticeOrgName
            {
                get
                {
                    return currentLatticeOrgName2;
                }
                set
                {
                    currentLatticeOrgName2 = value;
                }
            }

            [MethodHookE]
            public string currentLatticeThreeCode
            {
                get
                {
                    // The + binds before ??, so the two nullable codes are concatenated first, and
                    // C# string concatenation treats null as empty. If only ModenewResponse is set
                    // with LatticeThreeCode "X", the result is "X". If both responses are null,
                    // the result is "".
                    string strsss = ModenewResponse?.LatticeThreeCode + ModenewResponse2?.EXTEND5 ?? "";
                    return strsss;
                }

            }

            /// <summary>
            /// 是否是航空件
            /// </summary>
            public bool isHKJ
            {
                get
                {
                    return this.isHKJ2;
                }
                set
                {
                    // This flag is stored as given; nothing in this model derives it from the
                    // other properties.
                    this.isHKJ2 = value;
                }
            }
        }

        #endregion TCP箱格相关(模型、方法)
    }
}
