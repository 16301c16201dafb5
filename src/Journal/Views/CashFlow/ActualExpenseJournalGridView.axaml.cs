/*
 * Avalonia user control whose content comes from its paired XAML markup.
 */
using Avalonia.Controls;

namespace ValmeTor.Journal.Views.CashFlow {
	public partial class ActualExpenseJournalGridView : UserControl {
		public ActualExpenseJournalGridView ()
		{
			// Builds the markup's controls; without this call the view renders empty.
			InitializeComponent ();
		}
	}
}
