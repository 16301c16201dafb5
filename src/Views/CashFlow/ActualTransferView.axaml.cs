/*
 * Avalonia user control whose constructor only calls InitializeComponent, adding no other logic.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ValmeTor.Views.CashFlow
{
	public partial class ActualTransferView : UserControl
	{
		public ActualTransferView()
		{
			this.InitializeComponent();
		}
	}
}
