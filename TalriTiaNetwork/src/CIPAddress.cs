/*
 * Static helpers that pick an address of the wanted family from a list and turn a host name or
 * literal into an address string.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace TalriTia.Network
{
    public class CIPAddress
    {
        /// <summary>
        /// 获取IPv4 or IPv6地址 
        /// </summary>
        /// <param name="ipList">HostEntity下的IP地址簇</param>
        /// <param name="ipv6">是否使用IPv6 【true使用：false不使用】</param>
        public static IPAddress GetIPAddress(IPAddress[] ipList, Boolean ipv6)
        {
            // The first entry of the matching family is returned, so list order decides; a null
            // list or no match gives null.
            if (ipList != null)
            {
                for (int i = 0; i < ipList.Length; i++)
                {
                    if (!ipv6 && ipList[i].AddressFamily == AddressFamily.InterNetwork)
                        return ipList[i];

                    if (ipv6 && ipList[i].AddressFamily == AddressFamily.InterNetworkV6)
                        return ipList[i];
                }
            }

            return null;
        }


        /// <summary>
        /// 域名地址转换
        /// </summary>
        public static String Hostname2IP(String hostname)
        {
            try
            {
                IPAddress iip;
                // A literal address is returned in its ToString form without any DNS lookup.
                if (IPAddress.TryParse(hostname, out iip))
                {
                    return iip.ToString();
                }
                return Dns.GetHostEntry(hostname).AddressList[0].ToString();
            }
            catch (Exception)
            {
                // Any failure, including a lookup whose address list is empty, is replaced by a
                // plain Exception, and the original exception is dropped.
                throw new Exception("IP Address Error");
            }
        }
    }
}
