using System.Globalization;
using System.Runtime.CompilerServices;

namespace ZenleNex.Tests
{
    static class Culture
    {
        // The app formats and parses dates and numbers in the current culture; the tests expect
        // the invariant one whatever the machine's.
        [ModuleInitializer]
        internal static void Invariant() => CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
    }
}
