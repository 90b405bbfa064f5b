// Stand-in for Java's java.lang.Double as Xamarin.Android binds it (Java.Lang): only ParseDouble, which
// 002_RenmeToDroidHelpers calls.
using System.Globalization;

namespace Java.Lang
{
    public sealed class Double
    {
        public static double ParseDouble(string s) => double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
