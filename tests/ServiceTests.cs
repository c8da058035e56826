using System;
using System.IO;
using System.Text;
using Service;
using Xunit;

namespace Tests
{
    public class ServiceTests
    {
        [Fact]
        public void PackageLayoutAndReadBack()
        {
            byte[] data = Encoding.Unicode.GetBytes("<body/>");
            MessagePackage sent = new MessagePackage((byte)MessageType.Online, 7, 42, 3, data);
            byte[] wire = sent.GetPackageData();

            Assert.Equal(19 + data.Length, wire.Length);
            Assert.Equal((byte)MessageType.Online, wire[0]);
            Assert.Equal(data.Length, System.BitConverter.ToInt32(wire, 1));
            Assert.Equal(42, System.BitConverter.ToInt32(wire, 5 + data.Length));
            Assert.Equal(7, System.BitConverter.ToInt32(wire, 9 + data.Length));
            Assert.Equal(3, System.BitConverter.ToInt32(wire, 13 + data.Length));

            MessagePackage read = MessagePackage.FromPackage(wire, wire.Length, null);
            Assert.Equal(MessageType.Online, read.MessageType);
            Assert.Equal(7, read.Serial);
            Assert.Equal(3, read.Number);
            Assert.Equal(42, read.UserID);
            Assert.Equal(data, read.Data);
        }

        [Fact]
        public void DamagedOrShortPackageReadsAsEmpty()
        {
            byte[] wire = new MessagePackage(0x13, 1, 1, 1, new byte[] { 1, 2, 3 }).GetPackageData();
            wire[6] ^= 0xFF;
            Assert.Null(MessagePackage.FromPackage(wire, wire.Length, null).Data);
            Assert.Null(MessagePackage.FromPackage(wire, wire.Length - 1, null).Data);
        }

        [Fact]
        public void TimedOutSendIsReportedBesideAReservedSerial()
        {
            Console.SetIn(TextReader.Null); // the constructor reads a line
            SocketServer server = new SocketServer(18600, 1419, Path.GetTempPath(), "127.0.0.1:9");
            string reported = null;
            server.Socket_Accept += (s, e) => reported = e.Data;
            DataPackage package = new DataPackage();
            package.SerialNumber();
            package.Add(1, new DataType { Data = new byte[] { 0x31 }, MessageType = MessageType.Message, SendTime = DateTime.Now.AddMinutes(-2), OnData = true });
            package.ClearPackage(server);
            Assert.Equal("Socket模式服务服务器失败，请切换到HTTP模式下进行操作！", reported);
            Assert.Single(package.ListData);

            // a server line that cannot be read: the cause is told
            TextWriter output = Console.Out;
            StringWriter told = new StringWriter();
            Console.SetOut(told);
            try { new SocketServer(18600, 1419, Path.GetTempPath(), null); }
            finally { Console.SetOut(output); }
            Assert.Contains("NullReferenceException", told.ToString());
        }
    }
}
