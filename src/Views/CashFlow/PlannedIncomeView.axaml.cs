/*
 * Avalonia user control whose code-behind only loads its markup-defined layout.
 */
using Avalonia.Controls;

namespace ValmeTor.Views.CashFlow;

public partial class PlannedIncomeView : UserControl
{
	public PlannedIncomeView()
	{
		// Builds the child controls from markup, so it must run first.
		InitializeComponent();
	}
}
