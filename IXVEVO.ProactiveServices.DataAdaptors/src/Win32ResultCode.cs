using System;

namespace IXVEVO.ProactiveServices.DataAdaptors
{
    internal struct Win32ResultCode
    {
        /// <summary>
        /// Win32 error codes that registry and file calls can return, for example 259 when an
        /// enumeration has no more entries.
        /// </summary>
        public const Int32 Success = (Int32)0;
        public const Int32 FileNotFound = (Int32)2;
        public const Int32 AccessDenied = (Int32)5;
        public const Int32 InvalidParameter = (Int32)87;
        public const Int32 MoreData = (Int32)234;
        public const Int32 NoMoreEntries = (Int32)259;
        public const Int32 MarkedForDeletion = (Int32)1018;
    }
}
