/*
 * Holds one value entry of a system composition, with an optional note. ToString adds the note
 * after the value.
 */
#region Using Directives

using Fentedor.Revit.Windows.ViewModels;

#endregion



namespace Fentedor.Revit.SystemSelectors.ViewModels
{
	public class SystemCompositionItemValueViewModel : ViewModel
	{
		/// <summary>
		/// This constructor leaves Note null.
		/// </summary>
		public SystemCompositionItemValueViewModel(string value)
			=> Value = value;

		public SystemCompositionItemValueViewModel(string value, string note)
			: this(value)
			=> Note = note;

		public string Value { get; }

		public string Note { get; }

		/// <summary>
		/// The note is appended as " (note)" only when it is not null or whitespace.
		/// </summary>
		public override string ToString() => Value.AppendWhen(!Note.IsNullOrWhiteSpace(), $" ({Note})");
	}
}
