/*
 * Win32 error codes as Int32 constants, for example 0 for success, 2 for file not found and 259
 * for no more entries.
 */
using System;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    internal struct Win32ResultCode
    {
        public const Int32 Success = 0;
        public const Int32 FileNotFound = 2;
        public const Int32 AccessDenied = 5;
        public const Int32 InvalidParameter = 87;
        public const Int32 MoreData = 234;
        public const Int32 NoMoreEntries = 259;
        public const Int32 MarkedForDeletion = 1018;
    }
}
