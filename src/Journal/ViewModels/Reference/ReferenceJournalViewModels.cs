/*
 * Journals over the reference entities, plus the project journal's filter and row type. Simple
 * references list the entities themselves ordered by id. Divisions also load their chief division
 * so the parent name can be shown. Projects are projected into nodes that carry a row colour, and
 * rows are filtered by the shared ProjectFilterViewModel, which is also passed to the base
 * journal.
 */
using System.Collections;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.EntityFrameworkCore;
using QS.Journal;
using ValmeTor.Data.Models;
using ValmeTor.ViewModels;
using ValmeTor.ViewModels.Reference;

namespace ValmeTor.Journal.ViewModels.Reference;

public class AccountJournalViewModel(CardDependencies d)
	: JournalViewModelBase<Account>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Счета", typeof(AccountViewModel))
{
	/// <summary>
	/// Rows are the Account entities themselves, in id order.
	/// </summary>
	protected override IEnumerable LoadRows() => Query.OrderBy(a => a.Id);
}

public class DivisionJournalViewModel(CardDependencies d)
	: JournalViewModelBase<Division>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Подразделения", typeof(DivisionViewModel))
{
	/// <summary>
	/// Loads ChiefDivision with each row so the grid can show the parent's name without a separate
	/// query.
	/// </summary>
	protected override IEnumerable LoadRows() => Query.Include(x => x.ChiefDivision).OrderBy(x => x.Id);
}

public class ExpenseArticleJournalViewModel(CardDependencies d)
	: JournalViewModelBase<ExpenseArticle>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Статьи расходов", typeof(ExpenseArticleViewModel))
{
	protected override IEnumerable LoadRows() => Query.OrderBy(x => x.Id);
}

public class IncomeArticleJournalViewModel(CardDependencies d)
	: JournalViewModelBase<IncomeArticle>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Статьи доходов", typeof(IncomeArticleViewModel))
{
	protected override IEnumerable LoadRows() => Query.OrderBy(x => x.Id);
}

public partial class ProjectFilterViewModel : ObservableObject
{
	/// <summary>
	/// Generates the ShowArchived property with change notification. When it is false, archived
	/// projects are dropped from the rows.
	/// </summary>
	[ObservableProperty]
	private bool showArchived;
}

public class ProjectJournalNode
{
	public int Id { get; set; }
	public string Name { get; set; }
	public string Subdivision { get; set; }
	public bool IsArchive { get; set; }
	/// <summary>
	/// Archived projects are drawn grey, all others black.
	/// </summary>
	public IBrush RowColor => IsArchive ? Brushes.Gray : Brushes.Black;
}

public class ProjectJournalViewModel(CardDependencies d, ProjectFilterViewModel filter)
	: JournalViewModelBase<Project>(d.UnitOfWork, d.Navigation, d.ChangeWatcher, "Проекты", typeof(ProjectViewModel), filter)
{
	protected override IEnumerable LoadRows() => Query
		.Where(p => filter.ShowArchived || !p.IsArchive)
		.OrderBy(p => p.Id)
		.Select(p => new ProjectJournalNode { Id = p.Id, Name = p.Name, Subdivision = p.Subdivision.Name, IsArchive = p.IsArchive });
}
