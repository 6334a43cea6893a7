/*
 * Shared helpers for the tests: ready-made client settings and a profile, and BinaryFormatter save
 * and load in memory. LoadAsSavedByAnOlderVersion installs a surrogate for the value's own type
 * that writes out the type's serialized fields with some dropped or replaced, so a test can load a
 * stream shaped like an older one. The test classes reach these helpers through using static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using FtpTransferCore.ClientSettings;
using TransferProfiles.TransferFilters;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)] // Mono makes the user's ProtectedData key on first use, and two first uses at once can make two.

namespace TransferProfiles.Tests
{
    /// <summary>
    /// What the tests build their profiles from, and the binary save and load that the program uses.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// Maps a kind name to client settings with fixed names and directories; any name other
        /// than Pc, Mobile or RemotePc, such as Ftp, gives FTP client settings.
        /// </summary>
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
            // The profile transfers between a local client and an FTP client, with new filter and
            // transfer settings set explicitly.
            return new AutomatedTransferProfile("Nightly", Client("Pc"), Client("Ftp"))
            {
                FilterCollection = new FilterCollection(),
                AutomatedTransferSettings = new AutomatedTransferSettings()
            };
        }

        public static byte[] Saved(object value, ISurrogateSelector selector = null)
        {
            using (var stream = new MemoryStream())
            {
                // A null selector gives default serialization; with a selector, the types it
                // covers are written through their surrogate.
                new BinaryFormatter { SurrogateSelector = selector }.Serialize(stream, value);
                return stream.ToArray();
            }
        }

        public static T RoundTrip<T>(T value, ISurrogateSelector selector = null)
        {
            using (var stream = new MemoryStream(Saved(value, selector)))
            {
                // Loads without any selector, so the type's own load code reads whatever the
                // surrogate wrote.
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// Saves a value as an older version did, without the fields left out and with the old forms of the fields replaced, and loads it back.
        /// </summary>
        public static T LoadAsSavedByAnOlderVersion<T>(T value, IDictionary<string, object> replaced, params string[] leftOut)
        {
            var selector = new SurrogateSelector();
            // Registered only for the exact type T in every streaming state, so nested objects of
            // other types are still saved the usual way.
            selector.AddSurrogate(typeof(T), new StreamingContext(StreamingContextStates.All), new OlderVersion(replaced, leftOut));
            return RoundTrip(value, selector);
        }

        private sealed class OlderVersion : ISerializationSurrogate
        {
            private readonly IDictionary<string, object> _replaced;
            private readonly string[] _leftOut;

            public OlderVersion(IDictionary<string, object> replaced, string[] leftOut)
            {
                _replaced = replaced;
                _leftOut = leftOut;
            }

            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                // Fills a separate SerializationInfo through the object's own
                // ISerializable.GetObjectData, so the cast throws for a type that does not
                // implement ISerializable.
                var full = new SerializationInfo(obj.GetType(), new FormatterConverter());
                ((ISerializable)obj).GetObjectData(full, context);
                foreach (var entry in full)
                {
                    // A replacement takes priority over leaving the field out, and a replaced name
                    // that the object never writes is not added.
                    if (_replaced.ContainsKey(entry.Name))
                    {
                        info.AddValue(entry.Name, _replaced[entry.Name]);
                    }
                    else if (!_leftOut.Contains(entry.Name))
                    {
                        // Keeps the declared ObjectType, so the reader sees the same type it would
                        // in a normal save.
                        info.AddValue(entry.Name, entry.Value, entry.ObjectType);
                    }
                }
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                // Never reached by these tests, because RoundTrip loads with a formatter that has
                // no selector.
                throw new NotSupportedException();
            }
        }
    }
}
