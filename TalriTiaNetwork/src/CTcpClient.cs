/*
 * TCP client that supplies the TCP connection and connection-manager types to CNetClient, reports
 * every parse as failed by returning false, and ignores termination.
 */
namespace TalriTia.Network
{
    public class CTcpClient : CNetClient
    {
        protected override CNetConnection _CreateNetConnection()
        {
            return new CTcpConnection();
        }

        protected override CNetConnectionMgr _CreateNetConnectionMgr()
        {
            return new CTcpConnectionMgr();
        }

        protected override bool _CbParseMsg(byte[] msgBuff, int msgSize)
        {
            return false;
        }

        protected override void _CbTerminateMsg()
        {
            return;
        }
    }
}
