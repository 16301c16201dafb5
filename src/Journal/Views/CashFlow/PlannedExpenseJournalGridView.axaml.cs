using Avalonia.Controls;

namespace ValmeTor.Journal.Views.CashFlow
{
	/// <summary>Окно журнала заявок на расход (плановая оплата)</summary>
	public partial class PlannedExpenseJournalGridView : UserControl
	{
		/// <summary>Окно журнала заявок на расход (плановая оплата)</summary>
		public PlannedExpenseJournalGridView()
		{
			// Loads the AXAML grid; columns are declared there since AutoGenerateColumns is off.
			InitializeComponent();
		}
	}
}
