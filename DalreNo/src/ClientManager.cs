/*
 * Holds the RFID reader clients and picks one that connects to a given IP. Init must run first to
 * fill the shared list. GetRfidClient then tries the configured brand and, unless UseBrand is "1",
 * tries the other clients in list order. The brand that connects is stored in
 * ClientManagerConfig.Default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalreNo.Sense;

namespace DalreNo
{
    /// <summary>
    /// 客户端管理
    /// </summary>
    public class ClientManager
    {
        /// <summary>
        /// Null until Init runs, and GetAllRfidClients returns this same list to every caller.
        /// </summary>
        public static List<IRfidClient> rfidClients;

        public static void Init()
        {
            rfidClients = new List<IRfidClient>();
            rfidClients.Add(new SenseRfidClient());
            // GkImpinjDll references this assembly, so its client is found by name
            var gk = Type.GetType("GkImpinjDll.GkRfidClient, GkImpinjDll");
            if (gk != null)
                rfidClients.Add((IRfidClient)Activator.CreateInstance(gk));
        }

        public static List<IRfidClient> GetAllRfidClients()
        {
            return rfidClients;
        }

        /// <summary>
        /// 根据IP返回客服端
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static IRfidClient GetRfidClient(string ip)
        {
            var defaultBrand = "";
            //第一次认 然后记住 
            if (!String.IsNullOrEmpty(ClientManagerConfig.Default.Brand))
            {
                LogHelper.Info("默认驱动：" + ClientManagerConfig.Default.Brand);
                // SingleOrDefault throws if two clients report the same brand; an unknown brand
                // gives null and falls through.
                var defaultClient = rfidClients.SingleOrDefault(f => f.Brand == ClientManagerConfig.Default.Brand);
                if (defaultClient != null)
                {
                    if (defaultClient.Connect(ip))
                    {
                        LogHelper.Info("默认客户端连接成功：" + defaultClient.Brand);
                        //防止重复连接
                        ClientManagerConfig.Default.Brand = defaultClient.Brand;
                        RenroTix.NorrarelSetting.Instance.Save();
                        LogHelper.Info("默认驱动保存到配置：" + defaultClient.Brand);
                        return defaultClient;
                    }
                    defaultBrand = defaultClient.Brand;
                }
            }
            //只使用当前 不重新试其他的
            if (ClientManagerConfig.Default.UseBrand == "1") //是否只使用默认驱动
            {
                // With UseBrand "1", null comes back even when Brand is empty or matches no
                // client.
                return null;
            }

            // For example, if the configured brand fails, the loop skips it and returns the first
            // other client that connects, or null.
            foreach (var client in rfidClients)
            {
                //跳过刚才已试过的默认驱动
                if (client.Brand == defaultBrand)
                    continue;

                if (client.Connect(ip))
                {
                    ClientManagerConfig.Default.Brand = client.Brand;
                    RenroTix.NorrarelSetting.Instance.Save();
                    LogHelper.Info("客户端连接成功：" + client.Brand);
                    return client;
                }
            }
            return null;
        }
    }
}
