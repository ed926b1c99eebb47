/*
 * Entry points for each api: every method builds the payload entity for one api and passes it,
 * with the api name, to RequestApi.Request, which signs, sends and turns failures into a ReturnMsg
 * with errorMsg set. The api name comes from ConvertEnum.GetDisplayAttribute for a fixed ApiEnum
 * member, except in GetTask and GetATask, which take it from the caller. Because Request catches
 * its own exceptions, the catch blocks here mostly see errors raised while building the payload.
 */
using Entities;
using System;
using System.Collections.Generic;

namespace UHFServices
{
    public class RequestServices
    {       

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public static ReturnMsg Login(UserLogin u)
        {
            // Unlike the other methods, a failure here returns null instead of rethrowing, so
            // callers have to check for null as well as errorMsg.
            try
            {
                return RequestApi.Request(u, ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.login));
            }
            catch (Exception ex)
            {

                return null;
            }
        }


        public static ReturnMsg ScanData1(List<ScanList> scanlist, string pdasn, string scanType = "0")
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            {
                // data_size is the list count as text, so three scans give "3"; a null scanlist
                // throws here, before Request is called.
                return RequestApi.Request(new ScanData {
                    pda_sn = pdasn,
                    list = scanlist,
                    data_size = scanlist.Count.ToString() },
                    ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.pdaScan)
                    );
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        public static ReturnMsg ScanData2(List<string> scanlist, string scanMandId, string scanSite, string scanTime, string scanType)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            {
                // inBoundReturnBag goes through RequestPost1's return-bag branch, signed with the
                // plain MD5 digest and a freshly stamped time.
                return RequestApi.Request(new ScanData1
                {
                    scanMandId = scanMandId,
                    tagIfids = scanlist,
                    scanSite = scanSite,
                    scanType = scanType,
                    scanTime = scanTime
                },
                    ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.inBoundReturnBag)
                    );
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }

        public static ReturnMsg GetTask(string fcount, int applyType, int page,string api)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            {
               // The api name is passed through unchanged, so the caller must name an api that
               // accepts a MyTask payload.
               return RequestApi.Request(new MyTask
                {
                    staffAcount = fcount,
                    ApplyType = applyType,
                    pageNum = page,
                },
                  api
                    );
            }
            catch (Exception ex)
            {
                throw ex;
            }
           

        }

        public static ReturnMsg GetATask(string fcount, int taskType, string api, int page)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            {
                // The api name decides both the payload type and the role of fcount: staffAcount
                // for this api, siteCode for any other.
                if (api.Equals("PDA_LEASE_ALICATION_LIST_TASK"))
                {
                    return RequestApi.Request(new MyTaskdOut
                    {
                        staffAcount = fcount,
                        taskType = taskType,
                        pageNum = page,
                    },
                    api
                       );
                }
                else
                {
                    return RequestApi.Request(new MyTaskdIn
                    {
                        siteCode = fcount,
                        taskType = taskType,
                        pageNum = page,
                    },
                     api
                       );
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// 领取任务
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="Type1"></param>
        /// <returns></returns>
        public static ReturnMsg CheckTask(int taskId, int Type1)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            { 
                // type and taskId go out in a mytask1 payload under the claimTask api, signed with
                // the default MD5 digest and sent by form post.
                return RequestApi.Request(new mytask1
                {
                    type = Type1,
                    taskId = taskId,
                },
                    ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.claimTask)
                    );
            }
            catch (Exception ex)
            {
                throw ex;
            }
          
           
        }

        public static ReturnMsg SurekTask(int taskId)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            {
                
            // Only the task id is sent; finishTask uses the default MD5 digest and form transport.
            return RequestApi.Request(new mytask2
            {
                taskId = taskId,
            },
                    ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.finishTask)
                    );
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        public static ReturnMsg GetRepairInfoByTagIfid(string rfid)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            { 
                // Signed with Createsign; on success the result's data holds tagUseNum and its
                // message holds the remark texts.
                return RequestApi.Request(new repairInfo
                {
                    tagIfid = rfid
                },
                    ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.getRepairInfoByTagIfid)
                    );
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
          

        }

        /// <summary>
        /// 工厂维修入库
        /// </summary>
        /// <param name="scanData"></param>
        /// <param name="pdasn"></param>
        /// <returns></returns>
        public static ReturnMsg ScanDataFactoryStockIn(ScanListFactory scanData, string pdasn)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            {
                // The caller's ScanListFactory is sent as is and signed with Createsign1; its
                // scanType only changes the console message on success.
                return RequestApi.Request(scanData,
                   ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.repaireFactoryStockIn)
                   );
            }
            catch (Exception ex)
            {
                throw ex;
            } 
        }


        /// <summary>
        /// 中心维修入库
        /// </summary>
        /// <param name="scanData"></param>
        /// <param name="pdasn"></param>
        /// <returns></returns>
        public static ReturnMsg ScanDataWarehouseStockIn(ScanListFactory scanData, string pdasn)
        {
            ReturnMsg returnmag = new ReturnMsg();
            try
            {
                // Same transport and signature as the factory stock-in; only the api name differs.
                return RequestApi.Request(scanData,
                   ConvertEnum.GetDisplayAttribute(Entities.ApiEnum.centralWarehouseStockIn)
                   );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
