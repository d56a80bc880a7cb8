/*
 * Two shared static string-to-integer maps, both null until something assigns them.
 */
using System.Collections.Generic;

internal class StringCounters
{
    internal static Dictionary<string, int> FirstCounts;

    internal static Dictionary<string, int> SecondCounts;
}
