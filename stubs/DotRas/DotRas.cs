// Stand-in for the DotRas dial-up library: dialing only records the entry as an active
// connection in this process, and hanging up removes it. No modem or RAS device is used.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;

namespace DotRas
{
    public enum RasPhoneBookType
    {
        User,
        AllUsers
    }

    public static class RasPhoneBook
    {
        // Only names the file; nothing is created.
        public static string GetPhoneBookPath(RasPhoneBookType type)
        {
            Environment.SpecialFolder folder = type == RasPhoneBookType.AllUsers
                ? Environment.SpecialFolder.CommonApplicationData
                : Environment.SpecialFolder.ApplicationData;
            return Path.Combine(Environment.GetFolderPath(folder), "Microsoft", "Network", "Connections", "Pbk", "rasphone.pbk");
        }
    }

    public class RasConnection
    {
        private static readonly object Sync = new object();
        private static readonly List<RasConnection> Active = new List<RasConnection>();

        private RasConnection(string entryName)
        {
            EntryName = entryName;
        }

        public string EntryName { get; }

        public static ReadOnlyCollection<RasConnection> GetActiveConnections()
        {
            lock (Sync)
            {
                return new List<RasConnection>(Active).AsReadOnly();
            }
        }

        public void HangUp()
        {
            lock (Sync)
            {
                Active.Remove(this);
            }
        }

        internal static void Open(string entryName)
        {
            lock (Sync)
            {
                if (!Active.Exists(c => string.Equals(c.EntryName, entryName, StringComparison.OrdinalIgnoreCase)))
                {
                    Active.Add(new RasConnection(entryName));
                }
            }
        }
    }

    public class RasDialer
    {
        public string EntryName { get; set; }

        public string PhoneNumber { get; set; }

        public bool AllowUseStoredCredentials { get; set; }

        public string PhoneBookPath { get; set; }

        public NetworkCredential Credentials { get; set; }

        public int Timeout { get; set; }

        public void Dial()
        {
            if (string.IsNullOrEmpty(EntryName))
            {
                throw new InvalidOperationException("Cannot dial: no phone book entry name was given.");
            }
            if (Credentials == null || string.IsNullOrEmpty(Credentials.UserName))
            {
                throw new InvalidOperationException("Cannot dial '" + EntryName + "': no user name was given.");
            }
            RasConnection.Open(EntryName);
        }
    }
}
