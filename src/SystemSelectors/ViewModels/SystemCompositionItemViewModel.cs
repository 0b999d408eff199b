/*
 * Represents one heading in a system composition, with an observable list of value entries beneath
 * it. The heading is fixed at construction, and callers fill the list afterwards.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Collections.ObjectModel;

using Fentedor.Revit.Windows.ViewModels;

#endregion



namespace Fentedor.Revit.SystemSelectors.ViewModels
{
	/// <summary>
	/// Shows the heading when this item is inspected in the debugger.
	/// </summary>
	[DebuggerDisplay("{Heading}")]
	public class SystemCompositionItemViewModel : ViewModel
	{
		public SystemCompositionItemViewModel(string heading)
		{
			// Null and empty headings are rejected. A heading made only of spaces passes this
			// check.
			if (string.IsNullOrEmpty(heading)) { throw new ArgumentException($"{nameof(heading)} cannot be null or whitespace", nameof(heading)); }

			Heading = heading;

			// The collection is created once and exposed through a getter only. Callers change its
			// contents, not the reference, and bindings see each change through its notifications.
			Values = new ObservableCollection<SystemCompositionItemValueViewModel>();
		}

		public string Heading { get; }

		public ObservableCollection<SystemCompositionItemValueViewModel> Values { get; }
	}
}
