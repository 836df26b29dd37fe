/*
 * Carries a host call's outcome: a status code plus message, stack trace and context, which
 * ToString joins with line breaks.
 */
using System;

namespace Selletor.CloudBackup.HostServices
{
    public struct Result
    {
        public int statusCode;
        public string errMsg;
        public string stackTrace;
        public string context;

        public string ToString()
        {
            return errMsg + Environment.NewLine + stackTrace + Environment.NewLine + context;
        }
    }
}
