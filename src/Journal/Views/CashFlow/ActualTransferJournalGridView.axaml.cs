/*
 * Avalonia user control whose content comes entirely from its paired XAML markup.
 */
using Avalonia.Controls;

namespace ValmeTor.Journal.Views.CashFlow;
public partial class ActualTransferJournalGridView : UserControl
{
    public ActualTransferJournalGridView()
    {
        // Builds the controls declared in the markup, so it must run first.
        InitializeComponent();
    }
}
