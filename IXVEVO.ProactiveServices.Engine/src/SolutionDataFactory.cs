/*
 * Turns an AtomDataType into the matching SolutionData subclass and passes the format, start
 * index, length and raw value to it unchanged. An unrecognised type yields null. Errors thrown by
 * a constructor reach the caller, for example a FormatException for an unparseable number or a
 * non-hex byte.
 */
using IXVEVO.ProactiveServices.Solutions.SolutionObjectModel;

namespace IXVEVO.ProactiveServices.Engine
{
    internal static class SolutionDataFactory
    {
        public static SolutionData GetSolutionData(AtomDataType type, DataFormat format, int startIndex, int length, string value)
        {
            SolutionData solutionData = null;
            switch (type)
            {
                case AtomDataType.Binary:
                    solutionData = new BinaryData(format, startIndex, length, value);
                    break;
                case AtomDataType.Date:
                    solutionData = new DateData(format, startIndex, length, value);
                    break;
                case AtomDataType.Number:
                    solutionData = new NumberData(format, startIndex, length, value);
                    break;
                case AtomDataType.String:
                    solutionData = new StringData(format, startIndex, length, value);
                    break;
                case AtomDataType.Serial:
                    solutionData = new SerialData(format, startIndex, length, value);
                    break;
                case AtomDataType.Version:
                    solutionData = new VersionData(format, startIndex, length, value);
                    break;
            }
            // Null here means the type had no matching case, so callers must check it before
            // comparing.
            return solutionData;
        }
    }
}
