/*
 * Defines a partial Avalonia user control whose constructor does nothing except call
 * InitializeComponent.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ValmeTor.ViewModels.Templates;

namespace ValmeTor.Views.Templates;

public partial class PaymentTemplateView : UserControl
{
	public PaymentTemplateView()
	{
		this.InitializeComponent();
	}
}
