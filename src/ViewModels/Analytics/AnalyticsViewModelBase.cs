/*
 * Shared base for the analytics screens. It holds the period (start and end month and year), the
 * amount scale and the VAT switch. Every change of these settings, or of any other property a
 * subclass adds, calls Recompute, which each screen implements to rebuild Table. Helpers turn the
 * period into month titles, key each movement by its month, and sum movements into rows per column
 * with a total column.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.ComponentModel;
using QS.DomainModel.UoW;
using ValmeTor.Data.Analytics;
using ValmeTor.ViewModels.Templates;

namespace ValmeTor.ViewModels.Analytics;

public enum AmountFormat
{
	[Display(Name = "Рубли")] Rubles,
	[Display(Name = "Тысячи")] Thousands,
	[Display(Name = "Миллионы")] Millions
}

/// <summary>A screen over a period of months; any change of its settings recomputes the table.</summary>
public abstract partial class AnalyticsViewModelBase(IUnitOfWork unitOfWork, string title) : ObservableObject
{
	/// <summary>
	/// The same twelve month names as the plan-fill screen, January first, so indexes 0–11 map to
	/// months.
	/// </summary>
	public static string[] Months => FillPlansViewModel.Months;

	public static AmountFormat[] AmountFormats { get; } = Enum.GetValues<AmountFormat>();

	protected IUnitOfWork UnitOfWork { get; } = unitOfWork;

	public string Title { get; } = title;

	/// <summary>
	/// Zero-based, so the default of 0 means January.
	/// </summary>
	[ObservableProperty]
	private int startMonthIndex;

	[ObservableProperty]
	private int startYear = DateTime.Today.Year;

	/// <summary>
	/// Zero-based current month, so the default period runs from January to the current month of
	/// this year.
	/// </summary>
	[ObservableProperty]
	private int endMonthIndex = DateTime.Today.Month - 1;

	[ObservableProperty]
	private int endYear = DateTime.Today.Year;

	[ObservableProperty]
	private AmountFormat amountFormat;

	[ObservableProperty]
	private bool withVat = true;

	[ObservableProperty]
	private CashFlowTable table;

	protected override void OnPropertyChanged(PropertyChangedEventArgs e)
	{
		base.OnPropertyChanged(e);
		// Table and Chart are left out because Recompute sets them itself; recomputing on them
		// would call Recompute again without end.
		if (e.PropertyName is not (nameof(Table) or nameof(IncomeExpenseViewModel.Chart)))
			Recompute();
	}

	public abstract void Recompute();

	/// <summary>The titles of the period's months, which are also the keys of <see cref="MonthOf"/>.</summary>
	protected string[] PeriodMonths()
	{
		var months = new List<string>();
		// Walks month by month up to and including the end month. If the start comes after the
		// end, the list is empty. A month index outside 0–11 makes the DateTime constructor throw.
		for (var month = new DateTime(StartYear, StartMonthIndex + 1, 1); month <= new DateTime(EndYear, EndMonthIndex + 1, 1); month = month.AddMonths(1))
			months.Add(MonthTitle(month));
		return months.ToArray();
	}

	static string MonthTitle(DateTime date) => $"{Months[date.Month - 1]} {date.Year}";

	protected static string MonthOf(Movement movement) => MonthTitle(movement.Date);

	/// <summary>
	/// Without VAT, the VAT part is taken off: Sum 120 with VatSum 20 gives 100.
	/// </summary>
	protected decimal Amount(Movement movement) => WithVat ? movement.Sum : movement.Sum - movement.VatSum;

	/// <summary>A value per column, the movements whose key is that column's title, then their total.</summary>
	protected CashFlowRow Row(string title, IEnumerable<Movement> movements, string[] columns, Func<Movement, string> key, bool isTotal = false)
	{
		// Each column sums only movements whose key equals its title, so movements whose key
		// matches no column count nowhere.
		var values = columns.Select(column => movements.Where(m => key(m) == column).Sum(Amount)).ToList();
		// The last value is the total of all columns.
		values.Add(values.Sum());
		return new(title, values.ToArray(), isTotal);
	}

	protected List<CashFlowRow> ByArticle(List<Movement> movements, string[] columns, Func<Movement, string> key) =>
		movements.GroupBy(m => m.Article ?? "Без статьи").OrderBy(g => g.Key)
			.Select(g => Row(g.Key, g, columns, key))
			.Append(Row("Итого", movements, columns, key, true))
			.ToList();
}
