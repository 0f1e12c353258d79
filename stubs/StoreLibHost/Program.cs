// Stand-in for the remote file store's host: publishes StoreLib.FileReceiver as "hi" on tcp port 5203
// (tcp://<host>:5203/hi), keeping the files under the folder given as first argument (default FileStore
// beside this exe), until the process is stopped.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using StoreLib;

namespace StoreLibHost
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                FileReceiver.RootPath = args[0];
            }
            ChannelServices.RegisterChannel(new TcpChannel(5203), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(FileReceiver), "hi", WellKnownObjectMode.Singleton);
            Console.WriteLine("file store on tcp://127.0.0.1:5203/hi, files under " + FileReceiver.RootPath);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
