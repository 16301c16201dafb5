/*
 * Code-behind for a user control whose content comes wholly from its markup.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace ValmeTor.Journal.Views.Reference
{
	public partial class IncomeArticleJournalGridView : UserControl
	{
		public IncomeArticleJournalGridView()
		{
			// Builds the control tree from the paired markup.
			InitializeComponent();
		}
	}
}
