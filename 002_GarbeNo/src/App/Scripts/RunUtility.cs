namespace App.Scripts
{
    /// <summary>
    /// Splits an array into maximal runs of neighbouring items.
    /// </summary>
    internal static class RunUtility
    {
        /// <summary>
        /// Calls handler once for each run, in order, with the indexes of its first and last item. An
        /// item belongs to the current run while sameRun(first item of the run, item) holds.
        /// </summary>
        public static void ForEachRun<TItem, TData>(TItem[] items, IEqualityTest<TItem> sameRun, ItemHandler<TItem, TData> handler, TData data)
        {
            if (items.Length == 0)
            {
                return;
            }

            int first = 0;
            for (int i = 1; i < items.Length; i++)
            {
                if (!sameRun(items[first], items[i]))
                {
                    handler(items, first, i - 1, data);
                    first = i;
                }
            }
            handler(items, first, items.Length - 1, data);
        }
    }
}
