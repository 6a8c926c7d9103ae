/*
 * Formats a Guid in the braced form written into solution files.
 */
using System;

namespace EntLibRepositoryGen.VisualStudio
{
    public static class VisualStudioGuidhelper
    {
        public static string FormatGuid(Guid guid)
        {
            return ("{" + guid.ToString() + "}");
        }
    }
}
