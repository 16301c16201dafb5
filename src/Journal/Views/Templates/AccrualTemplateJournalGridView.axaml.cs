/*
 * Avalonia user control whose code-behind only loads its paired markup layout.
 */
using Avalonia.Controls;

namespace ValmeTor.Journal.Views.Templates {
	public partial class AccrualTemplateJournalGridView: UserControl {
		public AccrualTemplateJournalGridView() {
			InitializeComponent();
		}
	}
}
