/*
 * Code-behind for a user control whose content is defined in its markup file.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Threading;
using ValmeTor.ViewModels.Analytics;

namespace ValmeTor.Views.Analytics;

public partial class AnalyticsPeriodBar : UserControl
{
	public AnalyticsPeriodBar()
	{
		// Builds the markup-defined content; named child controls can be used only after this
		// call.
		InitializeComponent();
	}
}
