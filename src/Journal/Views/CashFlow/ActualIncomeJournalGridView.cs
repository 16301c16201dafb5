/*
 * Avalonia user control whose constructor loads its XAML-defined layout.
 */
namespace ValmeTor.Journal.Views.CashFlow;

using Avalonia.Controls;

public partial class ActualIncomeJournalGridView : UserControl
{
    public ActualIncomeJournalGridView()
    {
        // Builds the child controls from the paired XAML markup.
        this.InitializeComponent();
    }
}
