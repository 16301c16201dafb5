/*
 * Table of one division's movements. The user picks the division, income or expense, fact or plan,
 * and whether columns are months or projects. Recompute loads the chosen kind of movement, keeps
 * those of the selected division that fall in the period, and builds article rows over the chosen
 * columns, with a total column and a total row from the base class.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QS.DomainModel.UoW;
using ValmeTor.Data.Analytics;
using ValmeTor.Data.Models;

namespace ValmeTor.ViewModels.Analytics;

public record DivisionOption(int Id, string Name);

/// <summary>One division's incomes or expenses, fact or plan, by article and by month or project.</summary>
public partial class DivisionDetailsViewModel : AnalyticsViewModelBase
{
	public DivisionDetailsViewModel(IUnitOfWork unitOfWork) : base(unitOfWork, "Подразделение")
	{
		Divisions = unitOfWork.Query<Division>().OrderBy(d => d.Name).Select(d => new DivisionOption(d.Id, d.Name)).ToList();
		// Sets the backing field directly, so no change notice fires and Recompute does not run
		// before the constructor calls it below. With no divisions, this stays null.
		selectedDivision = Divisions.FirstOrDefault();
		Recompute();
	}

	public static CashFlowKind[] Kinds { get; } = Enum.GetValues<CashFlowKind>();
	public static CashFlowColumns[] ColumnModes { get; } = Enum.GetValues<CashFlowColumns>();
	public static CashFlowSource[] Sources { get; } = Enum.GetValues<CashFlowSource>();

	public List<DivisionOption> Divisions { get; }

	[ObservableProperty]
	private DivisionOption selectedDivision;

	[ObservableProperty]
	private CashFlowKind selectedKind;

	[ObservableProperty]
	private CashFlowColumns selectedColumn;

	[ObservableProperty]
	private CashFlowSource selectedSource;

	public override void Recompute()
	{
		var months = PeriodMonths();
		// Any kind other than Income is treated as expense, and any source other than Fact is
		// treated as plan.
		var movements = (SelectedKind, SelectedSource) switch {
			(CashFlowKind.Income, CashFlowSource.Fact) => Movement.Load<ActualIncome, IncomeArticle>(UnitOfWork),
			(CashFlowKind.Income, _) => Movement.Load<PlannedIncome, IncomeArticle>(UnitOfWork),
			(_, CashFlowSource.Fact) => Movement.Load<ActualExpense, ExpenseArticle>(UnitOfWork),
			_ => Movement.Load<PlannedExpense, ExpenseArticle>(UnitOfWork)
		};
		// Keeps only the selected division's movements whose month is within the period.
		movements = movements.Where(m => m.DivisionId == SelectedDivision?.Id && months.Contains(MonthOf(m))).ToList();
		// In project mode, movements without a project fall into a "Без проекта" column.
		Func<Movement, string> key = SelectedColumn == CashFlowColumns.Months ? MonthOf : m => m.Project ?? "Без проекта";
		// Project columns are the distinct project names of the filtered movements in sorted
		// order, so only projects that have movements get a column.
		var columns = SelectedColumn == CashFlowColumns.Months ? months : movements.Select(key).Distinct().Order().ToArray();
		// The header adds "Итого" after the data columns to match the total value each row
		// appends.
		Table = new([.. columns, "Итого"], ByArticle(movements, columns, key));
	}
}
