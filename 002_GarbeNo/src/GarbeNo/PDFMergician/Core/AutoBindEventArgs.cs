using System;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>Describes the arguments provided to AutoBind.BindingsFound events.</summary>
	public class AutoBindEventArgs : EventArgs
	{
        private readonly BindingSuggestion[] suggestions;

		/// <summary>Constructs auto-bind event args with a specified array of suggestions.</summary>
        /// <param name="suggestions">The array of binding suggestions.</param>
		public AutoBindEventArgs(BindingSuggestion[] suggestions)
		{
            // The array is kept as given, not copied, so the caller and every handler share the
            // same instance.
            this.suggestions = suggestions;
		}

		/// <summary>Gets the binding suggestions.</summary>
		public BindingSuggestion[] Suggestions
		{
            get { return suggestions; } 
		}
	}
}
