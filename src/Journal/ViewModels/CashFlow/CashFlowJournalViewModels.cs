/*
 * Journals for expenses, incomes, their plans and transfers. Each one passes the base class its
 * entity type, its title and the card view model type used to open a row. LoadRows orders rows
 * newest first and projects each entity into a flat node with related names as strings. The
 * journal and the card share the unit of work, navigation and change watcher from
 * CardDependencies.
 */
using System.Collections;
using QS.Journal;
using ValmeTor.Data.Models;
using ValmeTor.Journal.Nodes.CashFlow;
using ValmeTor.ViewModels;
using ValmeTor.ViewModels.CashFlow;

namespace ValmeTor.Journal.ViewModels.CashFlow;

public class ActualExpenseJournalViewModel(CardDependencies d)
	: JournalViewModelBase<ActualExpense>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Расходы", typeof(ActualExpenseViewModel))
{
	/// <summary>
	/// Documents of the same day are ordered by descending id, so the most recently created one
	/// comes first.
	/// </summary>
	protected override IEnumerable LoadRows() => Query
		.OrderByDescending(x => x.Date).ThenByDescending(x => x.Id)
		.Select(x => new ActualExpenseJournalNode {
			Id = x.Id, Date = x.Date, Purpose = x.Description, Sum = x.Sum, Vat = x.VatSum,
			Account = x.Account.Name, Subdivision = x.Subdivision.Name, Project = x.Project.Name,
			ExpenseCategory = x.Category.Name, PlanNumber = (int?)x.Plan.Id
		});
}

public class ActualIncomeJournalViewModel(CardDependencies d)
	: JournalViewModelBase<ActualIncome>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Доходы", typeof(ActualIncomeViewModel))
{
	protected override IEnumerable LoadRows() => Query
		.OrderByDescending(x => x.Date).ThenByDescending(x => x.Id)
		.Select(x => new ActualIncomeJournalNode {
			Id = x.Id, Date = x.Date, Purpose = x.Description, Sum = x.Sum, Vat = x.VatSum,
			AccountName = x.Account.Name, DivisionName = x.Subdivision.Name, ProjectName = x.Project.Name,
			CashflowArticleName = x.Category.Name, PlanNumber = (int?)x.Plan.Id
		});
}

public class PlannedExpenseJournalViewModel(CardDependencies d)
	: JournalViewModelBase<PlannedExpense>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Планы расходов", typeof(PlannedExpenseViewModel))
{
	protected override IEnumerable LoadRows() => Query
		.OrderByDescending(x => x.Date).ThenByDescending(x => x.Id)
		.Select(x => new PlannedExpenseJournalNode {
			Id = x.Id, Date = x.Date, Purpose = x.Description, Sum = x.Sum, Vat = x.VatSum,
			Account = x.Account.Name, Subdivision = x.Subdivision.Name, Project = x.Project.Name, FinancialArticle = x.Category.Name
		});
}

public class PlannedIncomeJournalViewModel(CardDependencies d)
	: JournalViewModelBase<PlannedIncome>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Планы доходов", typeof(PlannedIncomeViewModel))
{
	protected override IEnumerable LoadRows() => Query
		.OrderByDescending(x => x.Date).ThenByDescending(x => x.Id)
		.Select(x => new PlannedIncomeJournalNode {
			Id = x.Id, Date = x.Date, Purpose = x.Description, Sum = x.Sum, Vat = x.VatSum,
			Account = x.Account.Name, Subdivision = x.Subdivision.Name, Project = x.Project.Name, FinancialArticle = x.Category.Name
		});
}

/// <summary>
/// Row of the transfer journal. Sum is taken from the transfer's Amount and IsDebt from IsLoan.
/// </summary>
public class ActualTransferJournalNode
{
	public int Id { get; set; }
	public DateTime Date { get; set; }
	public string Description { get; set; }
	public decimal Sum { get; set; }
	public string FromAccountName { get; set; }
	public string ToAccountName { get; set; }
	public bool IsDebt { get; set; }
}

public class ActualTransferJournalViewModel(CardDependencies d)
	: JournalViewModelBase<ActualTransfer>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Переводы", typeof(ActualTransferViewModel))
{
	/// <summary>
	/// Both account names are loaded through their navigations, so each row shows where the money
	/// left and where it arrived.
	/// </summary>
	protected override IEnumerable LoadRows() => Query
		.OrderByDescending(x => x.Date).ThenByDescending(x => x.Id)
		.Select(x => new ActualTransferJournalNode {
			Id = x.Id, Date = x.Date, Description = x.Description, Sum = x.Amount,
			FromAccountName = x.FromAccount.Name, ToAccountName = x.ToAccount.Name, IsDebt = x.IsLoan
		});
}
