/*
 * Reorders a line of bidirectional text cells for display, working on runs rather than single
 * characters. ApplyRules records each cell's embedding level and groups consecutive cells of equal
 * level into runs, whose text a subclass parses into a payload. It then reverses runs from the
 * highest level down to the lowest odd level. Prepare later hands each odd-level run's text back
 * to its payload with characters mirrored. Values and Prepare read the run array, which stays null
 * until ApplyRules has run.
 */
namespace App.Scripts
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TallComponents.PDF;
    using App.Layout;

    internal abstract class OrderedFieldBase<T> : TextShaper where T : class
    {
        private TaggedBox<T>[] runs;
        private string levelText;
        protected abstract T ParseValue(String text, Boolean leftToRight);
        protected abstract String FormatValue(T value);
        protected abstract void AssignText(T value, String text);

        public OrderedFieldBase(String name)
            : base(name) { }

        public T[] Values
        {
            get
            {
                List<T> values = new List<T>(runs.Length);
                foreach (TaggedBox<T> run in runs)
                {
                    values.Add(run.Payload);
                }
                return values.ToArray();
            }
        }

        public String LevelText
        {
            get
            {
                return levelText;
            }
        }

        protected override void ApplyRules()
        {
            StringBuilder data = new StringBuilder();

            // Space-separated levels, one per cell; cells at levels 0, 1, 1 give "0 1 1 ".
            foreach (BidiCell cell in glyphs)
            {
                data.Append(cell.Level);
                data.Append(' ');
            }
            levelText = data.ToString();

            // min starts high so that only an odd level can lower it; with no odd level it keeps
            // that start value, and the loop below runs only if max reaches it too.
            byte max = 0;
            byte min = 0x3f;
            foreach (BidiCell cell in glyphs)
            {
                if (cell.Level > max)
                {
                    max = cell.Level;
                }

                if (((cell.Level & 0x01) == 0x01) && (cell.Level < min))
                {
                    min = cell.Level;
                }
            }

            runs = BuildRuns();

            // Example: runs A, B, C, D at levels 0, 1, 2, 1 give max 2 and min 1; pass 2 reverses
            // only C, and pass 1 reverses B, C, D, giving the order A, D, C, B.
            for (byte i = max; i >= min; i--)
            {
                RunUtility.ForEachRun<TaggedBox<T>, object>(runs, delegate(TaggedBox<T> first, TaggedBox<T> current)
                    { return ((first.Flag >= i) == (current.Flag >= i)); }, delegate(TaggedBox<T>[] array, Int32 firstIndex, Int32 lastIndex, Object runData)
                    { if (array[firstIndex].Flag >= i) { Array.Reverse(array, firstIndex, lastIndex - firstIndex + 1); } }, null);
            }
        }

        private TaggedBox<T>[] BuildRuns()
        {
            List<TaggedBox<T>> result = new List<TaggedBox<T>>();

            BidiCell[] cells = glyphs;
            RunUtility.ForEachRun<BidiCell, List<TaggedBox<T>>>(cells, delegate(BidiCell first, BidiCell current) { return first.Level == current.Level; },
                AddRun, result);

            return result.ToArray();
        }

        private void AddRun(BidiCell[] cells, int first, int last, List<TaggedBox<T>> result)
        {
            TaggedBox<T> run = new TaggedBox<T>();
            run.Flag = cells[first].Level;

            char[] chars = new char[last - first + 1];
            for (int i = 0; i < chars.Length; ++i)
            {
                chars[i] = cells[first + i].Character;
            }
            // Even levels read left to right, and odd levels read right to left.
            bool leftToRight = ((run.Flag & 0x01) == 0x00);

            run.Payload = ParseValue(new string(chars), leftToRight);
            result.Add(run);
        }

        protected override void Prepare()
        {
            for (int i = 0; i < runs.Length; ++i)
            {
                // Only right-to-left runs are rewritten; the mirrored text goes to the payload
                // through AssignText, not back into the run array.
                if ((runs[i].Flag & 0x01) == 0x01)
                {
                    StringBuilder text = new StringBuilder(FormatValue(runs[i].Payload));
                    for (int j = 0; j < text.Length; j += 1)
                    {
                        text[j] = MirrorTable.Mirror(text[j]);
                    }
                    AssignText(runs[i].Payload, text.ToString());
                }
            }
        }
    }
}
