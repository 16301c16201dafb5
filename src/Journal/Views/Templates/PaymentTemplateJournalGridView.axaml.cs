/*
 * Avalonia user control whose whole content is built from its markup by InitializeComponent.
 */
using Avalonia.Controls;

namespace ValmeTor.Journal.Views.Templates
{
	public partial class PaymentTemplateJournalGridView : UserControl
	{
		public PaymentTemplateJournalGridView()
		{
			InitializeComponent();
		}
	}
}
