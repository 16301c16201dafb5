/*
 * Avalonia user control that builds its contents from its paired XAML markup; it has no logic of
 * its own.
 */
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Data.Core.Plugins;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;

namespace ValmeTor.Views.CashFlow;

public partial class ActualExpenseView : UserControl
{
   public ActualExpenseView()
   {
       // Without this call the control shows nothing.
       this.InitializeComponent();
   }
}
