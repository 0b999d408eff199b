/*
 * Holds one numbered note for a system, with an optional heading and note text that is required.
 */
#region Using Directives
using System;

using Fentedor.Revit.Windows.ViewModels;

#endregion

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
	public class SystemNoteViewModel : ViewModel
	{
		public SystemNoteViewModel(int number, string heading, string note)
		{
			// Note must contain non-whitespace text. Number and heading are stored unchecked, so a
			// null heading, zero or a negative number are all kept.
			if (string.IsNullOrWhiteSpace(note)) { throw new ArgumentException($"{nameof(note)} cannot be null or whitespace", nameof(note)); }

			Number = number;
			Heading = heading;
			Note = note;
		}

		public int Number { get; }

		public string Heading { get; }
		
		public string Note { get; }
	}
}
