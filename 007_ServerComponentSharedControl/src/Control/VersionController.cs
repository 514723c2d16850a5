using System;
using System.Reflection;

namespace Common.Control
{
    public static class VersionController
    {
        public static string VersionAsString => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
    }
}

namespace ServerComponent.Shared
{
    public static class Manage
    {
        public static string BitVersion => Environment.Is64BitProcess ? "64 Bit" : "32 Bit";
    }
}
