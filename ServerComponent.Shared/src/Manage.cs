using System;

namespace ServerComponent.Shared
{
    public static class Manage
    {
        public static string BitVersion => Environment.Is64BitProcess ? "64 Bit" : "32 Bit";
    }
}
