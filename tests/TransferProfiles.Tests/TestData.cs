using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using FtpTransferCore.ClientSettings;
using TransferProfiles.TransferFilters;

namespace TransferProfiles.Tests
{
    /// <summary>
    /// What the tests build their profiles from, and the binary save and load that the program uses.
    /// </summary>
    internal static class TestData
    {
        public static IClientSettings Client(string kind)
        {
            switch (kind)
            {
                case "Pc":
                    return new LocalClientSettings { CurrentWorkingDirectory = "/home/user/outbox" };
                case "Mobile":
                    return new MobileClientSettings { FtpConnectionSettings = new MobileConnectionSettings { ID = "Phone-1" } };
                case "RemotePc":
                    return new RemotePcClientSettings { ClientName = "Office", CurrentWorkingDirectory = "C:/Shared" };
                default:
                    return new FtpClientSettings { ClientName = "Backup", CurrentWorkingDirectory = "/inbox" };
            }
        }

        public static AutomatedTransferProfile NewProfile()
        {
            return new AutomatedTransferProfile("Nightly", Client("Pc"), Client("Ftp"))
            {
                FilterCollection = new FilterCollection(),
                AutomatedTransferSettings = new AutomatedTransferSettings()
            };
        }

        public static T RoundTrip<T>(T value, ISurrogateSelector selector = null)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter { SurrogateSelector = selector }.Serialize(stream, value);
                stream.Position = 0;
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
