/*
 * Journals over payment and accrual templates, with a shared filter and a shared row base. Both
 * journals drop disabled templates unless the filter's ShowDisabled is on, order rows by id and
 * project each template into a node. The node's colour marks disabled templates. The two node
 * subtypes differ only in the name of the column that holds the template's description.
 */
using System.Collections;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using QS.Journal;
using ValmeTor.Data.Models;
using ValmeTor.ViewModels;
using ValmeTor.ViewModels.Templates;

namespace ValmeTor.Journal.ViewModels.Templates;

public partial class TemplateFilterViewModel : ObservableObject
{
	/// <summary>
	/// Generates ShowDisabled with change notification. While it is false, disabled templates are
	/// left out of both template journals.
	/// </summary>
	[ObservableProperty]
	private bool showDisabled;
}

public abstract class TemplateJournalNode
{
	public int Id { get; set; }
	public decimal Sum { get; set; }
	public decimal Vat { get; set; }
	public string Account { get; set; }
	public string Subdivision { get; set; }
	public string Project { get; set; }
	public string Article { get; set; }
	public bool IsDisabled { get; set; }
	/// <summary>
	/// Disabled templates appear grey, active ones black.
	/// </summary>
	public IBrush RowColor => IsDisabled ? Brushes.Gray : Brushes.Black;
}

public class PaymentTemplateJournalNode : TemplateJournalNode
{
	/// <summary>
	/// Holds the template's Description.
	/// </summary>
	public string PaymentPurpose { get; set; }
}

public class AccrualTemplateJournalNode : TemplateJournalNode
{
	/// <summary>
	/// Holds the template's Description; it is named differently from the payment node's column.
	/// </summary>
	public string Purpose { get; set; }
}

public class PaymentTemplateJournalViewModel(CardDependencies d, TemplateFilterViewModel filter)
	: JournalViewModelBase<PaymentTemplate>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Шаблоны платежей", typeof(PaymentTemplateViewModel), filter)
{
	protected override IEnumerable LoadRows() => Query
		.Where(x => filter.ShowDisabled || !x.IsDisabled)
		.OrderBy(x => x.Id)
		.Select(x => new PaymentTemplateJournalNode {
			Id = x.Id, PaymentPurpose = x.Description, Sum = x.Sum, Vat = x.VatSum, Account = x.Account.Name,
			Subdivision = x.Subdivision.Name, Project = x.Project.Name, Article = x.Category.Name, IsDisabled = x.IsDisabled
		});
}

public class AccrualTemplateJournalViewModel(CardDependencies d, TemplateFilterViewModel filter)
	: JournalViewModelBase<AccrualTemplate>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Шаблоны начислений", typeof(AccrualTemplateViewModel), filter)
{
	protected override IEnumerable LoadRows() => Query
		.Where(x => filter.ShowDisabled || !x.IsDisabled)
		.OrderBy(x => x.Id)
		.Select(x => new AccrualTemplateJournalNode {
			Id = x.Id, Purpose = x.Description, Sum = x.Sum, Vat = x.VatSum, Account = x.Account.Name,
			Subdivision = x.Subdivision.Name, Project = x.Project.Name, Article = x.Category.Name, IsDisabled = x.IsDisabled
		});
}
