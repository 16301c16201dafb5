/*
 * Avalonia user control whose constructor loads its layout from paired AXAML markup.
 */
using Avalonia.Controls;

namespace ValmeTor.Views.Analytics {
	public partial class AccountsDashboardView : UserControl {
		public AccountsDashboardView() {
			InitializeComponent();
		}
	}
}
