using System.Collections.Generic;
using global::TallComponents.PDF;

namespace Handlers
{
    public partial class EvaluationDialog
    {
        /// <summary>
        /// The media box of each page of the counted template, in page order.
        /// </summary>
        private readonly List<Rectangle> pageRectangles;

    }
}
