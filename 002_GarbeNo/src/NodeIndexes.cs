/*
 * Holds one static string-to-int dictionary, shared through the type itself.
 */
using System.Collections.Generic;

internal sealed class NodeIndexes
{
    internal static Dictionary<string, int> Indexes;
}
