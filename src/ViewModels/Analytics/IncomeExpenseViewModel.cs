/*
 * Monthly actual incomes and expenses over the chosen period. Recompute builds one income row and
 * one expense row keyed by month. The chart gets these two rows without their total. The table
 * shows either the two rows with a balance row, or one of the two kinds broken down by article,
 * depending on Mode.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.ComponentModel;
using QS.DomainModel.UoW;
using ValmeTor.Data.Analytics;
using ValmeTor.Data.Models;

namespace ValmeTor.ViewModels.Analytics;

public enum IncomeExpenseMode
{
	[Display(Name = "Доходы и расходы")] Summary,
	[Display(Name = "Доходы по статьям")] IncomeByArticle,
	[Display(Name = "Расходы по статьям")] ExpenseByArticle
}

/// <summary>Actual incomes and expenses by month.</summary>
public partial class IncomeExpenseViewModel : AnalyticsViewModelBase
{
	public IncomeExpenseViewModel(IUnitOfWork unitOfWork) : base(unitOfWork, "Доходы и расходы") => Recompute();

	public static IncomeExpenseMode[] Modes { get; } = Enum.GetValues<IncomeExpenseMode>();

	[ObservableProperty]
	private IncomeExpenseMode mode;

	[ObservableProperty]
	private CashFlowTable chart;

	public override void Recompute()
	{
		var months = PeriodMonths();
		var incomes = Movement.Load<ActualIncome, IncomeArticle>(UnitOfWork);
		var expenses = Movement.Load<ActualExpense, ExpenseArticle>(UnitOfWork);
		// All movements are loaded, but only those whose month is a column are summed, so each
		// total covers just the period.
		var income = Row("Доходы", incomes, months, MonthOf);
		var expense = Row("Расходы", expenses, months, MonthOf);
		// [..^1] drops the appended total, so the chart gets one value per month.
		Chart = new(months, [income with { Values = income.Values[..^1] }, expense with { Values = expense.Values[..^1] }]);
		Table = new([.. months, "Итого"], Mode switch {
			IncomeExpenseMode.Summary => [income, expense, new("Баланс", income.Values.Zip(expense.Values, (i, e) => i - e).ToArray(), true)],
			IncomeExpenseMode.IncomeByArticle => ByArticle(incomes, months, MonthOf),
			_ => ByArticle(expenses, months, MonthOf)
		});
	}
}
