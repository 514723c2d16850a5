using System.Reflection;

namespace Common.Control
{
    public static class VersionController
    {
        public static string VersionAsString => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
    }
}
