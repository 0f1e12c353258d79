/*
 * Sends byte arrays to a remote FileReceiver over .NET Remoting. InitService registers a client
 * TCP channel; each SaveFile call then builds a proxy for the address in ScpLocation and forwards
 * the relative path and data.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using StoreLib;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 描 述：远程文件存储-客户端
    /// </summary>
    public class ScuFileService
    {
        //服务端地址
        private string _scp_location;

        public ScuFileService()
        {
            _scp_location = "tcp://localhost:5203/hi";
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="relative_path">相对路径</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SaveFile(string relative_path, byte[] data)
        {
            return GetScp().SaveFile(relative_path, data);
        }

        public bool InitService()
        {
            // 这是对应 System.Runtime.Remoting.Channels 的客户端设置
            ChannelServices.RegisterChannel(new TcpChannel(), false);
            return true;
        }

        public FileReceiver GetScp()
        {
            // Activator.GetObject only builds a proxy and nothing connects until a method is
            // called, so a wrong address fails in SaveFile, not here.
            return (FileReceiver)Activator.GetObject(typeof(FileReceiver), _scp_location);
        }

        public string ScpLocation
        {
            get { return _scp_location; }
            set { _scp_location = value; }
        }

    }
}
