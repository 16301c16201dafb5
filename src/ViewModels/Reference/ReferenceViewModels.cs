/*
 * Cards for the reference entities. Accounts offer the tax regimes to choose from. Divisions offer
 * a parent picker that leaves out the division itself. Projects offer a division picker. The
 * article cards need nothing beyond the base card.
 */
using QS.ViewModels.Control.EEVM;
using ValmeTor.Data.Models;

namespace ValmeTor.ViewModels.Reference;

public class AccountViewModel(CardDependencies dependencies, int id = 0)
	: CardViewModelBase<Account>(dependencies, id, "Счёт")
{
	/// <summary>
	/// Every tax regime value, for the card's picker.
	/// </summary>
	public TaxRegime[] TaxRegimes { get; } = Enum.GetValues<TaxRegime>();
}

public class DivisionViewModel : CardViewModelBase<Division>
{
	public DivisionViewModel(CardDependencies dependencies, int id = 0) : base(dependencies, id, "Подразделение") =>
		ParentDivisionViewModel = new(dependencies.UnitOfWork.GetAll<Division>().Where(d => d.Id != id),
			() => Entity.ChiefDivision, division => Entity.ChiefDivision = division);

	public EntityEntryViewModel<Division> ParentDivisionViewModel { get; }
}

public class ProjectViewModel : CardViewModelBase<Project>
{
	public ProjectViewModel(CardDependencies dependencies, int id = 0) : base(dependencies, id, "Проект") =>
		SubdivisionViewModel = Entry(() => Entity.Subdivision, division => Entity.Subdivision = division);

	public EntityEntryViewModel<Division> SubdivisionViewModel { get; }
}

public class ExpenseArticleViewModel(CardDependencies dependencies, int id = 0)
	: CardViewModelBase<ExpenseArticle>(dependencies, id, "Статья расходов");

public class IncomeArticleViewModel(CardDependencies dependencies, int id = 0)
	: CardViewModelBase<IncomeArticle>(dependencies, id, "Статья доходов");
