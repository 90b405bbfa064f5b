using System;
using System.Diagnostics;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// Writes a caught exception to the debug output.
    /// </summary>
    public static class DebugHelper
    {
        public static void Log(Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }
}
