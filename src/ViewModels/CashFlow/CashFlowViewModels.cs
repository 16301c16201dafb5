/*
 * Cards for actual and planned incomes and expenses, and for transfers. The income and expense
 * cards build on the VAT card base with their article type. Actual documents add a picker for the
 * plan they settle, and transfers add pickers for the source and target accounts. All pickers list
 * every entity of their type from the card's unit of work.
 */
using QS.ViewModels.Control.EEVM;
using ValmeTor.Data.Models;

namespace ValmeTor.ViewModels.CashFlow;

public class ActualExpenseViewModel : VatCardViewModelBase<ActualExpense, ExpenseArticle>
{
	public ActualExpenseViewModel(CardDependencies dependencies, int id = 0) : base(dependencies, id, "Расход") =>
		PlannedExpenseEntryViewModel = Entry(() => Entity.Plan, plan => Entity.Plan = plan);

	public EntityEntryViewModel<PlannedExpense> PlannedExpenseEntryViewModel { get; }
}

public class ActualIncomeViewModel : VatCardViewModelBase<ActualIncome, IncomeArticle>
{
	public ActualIncomeViewModel(CardDependencies dependencies, int id = 0) : base(dependencies, id, "Доход") =>
		PlannedIncomeEntryViewModel = Entry(() => Entity.Plan, plan => Entity.Plan = plan);

	public EntityEntryViewModel<PlannedIncome> PlannedIncomeEntryViewModel { get; }
}

public class PlannedExpenseViewModel(CardDependencies dependencies, int id = 0)
	: VatCardViewModelBase<PlannedExpense, ExpenseArticle>(dependencies, id, "План расхода");

public class PlannedIncomeViewModel(CardDependencies dependencies, int id = 0)
	: VatCardViewModelBase<PlannedIncome, IncomeArticle>(dependencies, id, "План дохода");

public class ActualTransferViewModel : CardViewModelBase<ActualTransfer>
{
	public ActualTransferViewModel(CardDependencies dependencies, int id = 0) : base(dependencies, id, "Перевод")
	{
		// Both account pickers list all accounts.
		FromAccountViewModel = Entry(() => Entity.FromAccount, account => Entity.FromAccount = account);
		ToAccountViewModel = Entry(() => Entity.ToAccount, account => Entity.ToAccount = account);
	}

	public EntityEntryViewModel<Account> FromAccountViewModel { get; }
	public EntityEntryViewModel<Account> ToAccountViewModel { get; }
}
