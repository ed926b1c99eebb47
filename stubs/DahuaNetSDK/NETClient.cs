// Stand-in for the Dahua device network SDK wrapper NETClient (native dhnetsdk, a device SDK).
// No video device is attached here: configuration calls fail, or throw NETClientExcetion when the
// caller asked for exceptions.
using System;

namespace RenreTro
{
    public static class NETClient
    {
        private static bool throwError;

        public static void SetThrowErrorMessage(bool bThrow)
        {
            throwError = bThrow;
        }

        public static string GetLastError()
        {
            return "NET_NOT_LOGIN: no device";
        }

        public static bool GetNewDevConfig(int lLoginID, int channel, string strCommand, ref object obj, Type type, int waittime)
        {
            return Fail();
        }

        public static bool SetNewDevConfig(int lLoginID, int channel, string strCommand, object obj, Type type, int waittime)
        {
            return Fail();
        }

        private static bool Fail()
        {
            if (throwError)
            {
                throw new NETClientExcetion(GetLastError());
            }
            return false;
        }
    }
}
