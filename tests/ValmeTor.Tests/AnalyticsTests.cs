/*
 * Tests the analytics screens and the accounts dashboard end to end through TestSession. Reference
 * data and documents are saved through their cards, then a screen is opened and its Table, Chart,
 * shown texts or account cards are checked. Dates are built from the current year or from today.
 * After EndMonthIndex is set to 1, the expected columns are January and February of that year plus
 * a total.
 */
using Avalonia.Headless.XUnit;
using ValmeTor.Data.Analytics;
using ValmeTor.Data.Models;
using ValmeTor.ViewModels.Analytics;
using ValmeTor.ViewModels.CashFlow;
using ValmeTor.ViewModels.Reference;

namespace ValmeTor.Tests;

public class AnalyticsTests
{
	static readonly int Year = DateTime.Today.Year;

	/// <summary>Accounts "Расчётный" (general regime) and "Касса" (simplified), division "Продажи" with project "Сайт", articles.</summary>
	static TestSession WithReferences()
	{
		var session = new TestSession();
		session.Save<AccountViewModel>(c => c.Entity.Name = "Расчётный");
		session.Save<AccountViewModel>(c => { c.Entity.Name = "Касса"; c.Entity.TaxRegime = TaxRegime.Simplified; });
		session.Save<DivisionViewModel>(c => c.Entity.Name = "Продажи");
		session.Save<DivisionViewModel>(c => c.Entity.Name = "Склад");
		session.Save<ProjectViewModel>(c => c.Entity.Name = "Сайт");
		session.Save<ExpenseArticleViewModel>(c => c.Entity.Name = "Аренда");
		session.Save<IncomeArticleViewModel>(c => c.Entity.Name = "Услуги");
		return session;
	}

	/// <summary>
	/// The card is handled through dynamic because the test is generic over the card type, and the
	/// document cards share these member names.
	/// </summary>
	static void Document<T>(TestSession session, DateTime date, decimal sum, decimal vat = 0, string account = "Расчётный",
		string division = null, string project = null) where T : class
	{
		session.Save<T>(card => {
			dynamic c = card;
			TestSession.Pick(c.AccountEntryViewModel, account);
			c.Entity.Date = date;
			c.Entity.Sum = sum;
			c.Entity.VatSum = vat;
			// The article is picked after VatSum is set. Neither article here has
			// WithoutVatByDefault, so on "Расчётный" the given VAT stays shown and is saved. The
			// first picker item is expected to be "Услуги" for incomes and "Аренда" for expenses.
			TestSession.Pick(c.CategoryEntryViewModel, c.CategoryEntryViewModel.Items[0].Name);
			if (division != null)
				TestSession.Pick(c.SubdivisionEntryViewModel, division);
			if (project != null)
				TestSession.Pick(c.ProjectEntryViewModel, project);
		});
	}

	/// <summary>
	/// Single throws when the title is missing or repeated, so a vanished or duplicated row also
	/// fails the test.
	/// </summary>
	static decimal[] Values(CashFlowTable table, string row) => table.Rows.Single(r => r.Title == row).Values;

	[AvaloniaFact]
	public void IncomesAndExpensesByMonth()
	{
		using var session = WithReferences();
		Document<ActualIncomeViewModel>(session, new DateTime(Year, 1, 10), 120000m, 20000m);
		Document<ActualExpenseViewModel>(session, new DateTime(Year, 2, 3), 30000m);
		var screen = session.Open<IncomeExpenseViewModel>();
		screen.EndMonthIndex = 1;

		Assert.Equal([$"Январь {Year}", $"Февраль {Year}", "Итого"], screen.Table.Columns);
		// By default incomes count the full Sum, VAT included: 120000 in January, nothing in
		// February, 120000 in total.
		Assert.Equal([120000m, 0m, 120000m], Values(screen.Table, "Доходы"));
		Assert.Equal([0m, 30000m, 30000m], Values(screen.Table, "Расходы"));
		// The balance is incomes minus expenses in each column: 120000 − 0, 0 − 30000, and 90000
		// for the total.
		Assert.Equal([120000m, -30000m, 90000m], Values(screen.Table, "Баланс"));
		// Rows[2] is the balance row, which is marked as a total.
		Assert.True(screen.Table.Rows[2].IsTotal);
		// The chart carries only the income and expense rows over the month columns, without the
		// total column or the balance row.
		Assert.Equal([[120000m, 0m], [0m, 30000m]], screen.Chart.Rows.Select(r => r.Values));

		screen.AmountFormat = AmountFormat.Thousands;
		// 120000 in thousands is 120 with one decimal, formatted in the current culture as
		// AnalyticsGrid.Format does.
		Assert.Contains(120m.ToString("N1"), TestSession.Texts(screen));

		screen.WithVat = false;
		// Without VAT, the income is Sum − VatSum: 120000 − 20000 = 100000.
		Assert.Equal([100000m, 0m, 100000m], Values(screen.Table, "Доходы"));

		screen.Mode = IncomeExpenseMode.IncomeByArticle;
		// Only the income article appears, followed by the total row.
		Assert.Equal(["Услуги", "Итого"], screen.Table.Rows.Select(r => r.Title));
		screen.Mode = IncomeExpenseMode.ExpenseByArticle;
		Assert.Equal([0m, 30000m, 30000m], Values(screen.Table, "Аренда"));
	}

	[AvaloniaFact]
	public void PeriodTakesItsFirstAndLastDaysOnly()
	{
		using var session = WithReferences();
		// The documents on the day before the period and the day after it are left out. The first
		// day of January and the last day of February both count: 10 + 100 = 110.
		Document<ActualIncomeViewModel>(session, new DateTime(Year - 1, 12, 31), 1m);
		Document<ActualIncomeViewModel>(session, new DateTime(Year, 1, 1), 10m);
		Document<ActualIncomeViewModel>(session, new DateTime(Year, 2, DateTime.DaysInMonth(Year, 2)), 100m);
		Document<ActualIncomeViewModel>(session, new DateTime(Year, 3, 1), 1000m);
		var screen = session.Open<IncomeExpenseViewModel>();
		screen.EndMonthIndex = 1;
		Assert.Equal([10m, 100m, 110m], Values(screen.Table, "Доходы"));
	}

	[AvaloniaFact]
	public void DivisionDetailsByMonthAndByProjectFactAndPlan()
	{
		using var session = WithReferences();
		Document<ActualExpenseViewModel>(session, new DateTime(Year, 1, 5), 1000m, division: "Продажи", project: "Сайт");
		// This 7 belongs to another division and must not show in the figures for "Продажи".
		Document<ActualExpenseViewModel>(session, new DateTime(Year, 1, 6), 7m, division: "Склад");
		Document<PlannedExpenseViewModel>(session, new DateTime(Year, 2, 5), 2000m, division: "Продажи");
		var screen = session.Open<DivisionDetailsViewModel>();
		screen.EndMonthIndex = 1;
		screen.SelectedDivision = screen.Divisions.Single(d => d.Name == "Продажи");
		screen.SelectedKind = CashFlowKind.Expense;
		// Only the January fact of "Продажи" is counted; the planned 2000 in February is not part
		// of the fact figures.
		Assert.Equal([1000m, 0m, 1000m], Values(screen.Table, "Аренда"));

		// With projects as columns, only "Сайт" has a fact amount, followed by the total column.
		screen.SelectedColumn = CashFlowColumns.Projects;
		Assert.Equal(["Сайт", "Итого"], screen.Table.Columns);
		Assert.Equal([1000m, 1000m], Values(screen.Table, "Итого"));

		screen.SelectedSource = CashFlowSource.Plan;
		// The planned expense has no project, so in the plan it falls under "Без проекта".
		Assert.Equal(["Без проекта", "Итого"], screen.Table.Columns);
		screen.SelectedColumn = CashFlowColumns.Months;
		// Switched back to months, the plan shows its 2000 in February.
		Assert.Equal([0m, 2000m, 2000m], Values(screen.Table, "Аренда"));
		Assert.Contains("Аренда", TestSession.Texts(screen));
	}

	[AvaloniaFact]
	public void DashboardBalancesChangesAndForecast()
	{
		var today = DateTime.Today;
		var lastDay = new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month));
		// The 9000 plan must fall on a day of this month later than today, so the test is skipped
		// on the month's last day.
		Assert.SkipWhen(today == lastDay, "no day of this month is left for a plan");
		using var session = WithReferences();
		Document<ActualIncomeViewModel>(session, today, 10000m);
		Document<ActualExpenseViewModel>(session, today.AddDays(-today.Day), 3000m);
		Document<ActualIncomeViewModel>(session, today.AddDays(1 - today.Day).AddMonths(1), 500m, account: "Касса");
		session.Save<ActualTransferViewModel>(c => {
			TestSession.Pick(c.FromAccountViewModel, "Расчётный");
			TestSession.Pick(c.ToAccountViewModel, "Касса");
			c.Entity.Amount = 2000m;
		});
		var dashboard = session.Open<AccountsDashboardViewModel>();
		AccountCard Card(string label) => dashboard.Accounts.Single(a => a.Label == label);
		// For "Расчётный", the balance is 10000 − 3000 − 2000 = 5000. Its change of 8000 = 10000 −
		// 2000 leaves out the 3000 dated on last month's last day. With no plans yet, the forecast
		// equals the balance and is not critical.
		Assert.Equal((5000m, 8000m, 5000m, false), (Card("Расчётный").Balance, Card("Расчётный").Change, Card("Расчётный").Forecast, Card("Расчётный").IsCritical));
		// For "Касса", the balance of 2000 + 500 = 2500 includes next month's income, while the
		// change of 2000 does not. The hint shows the simplified regime's title.
		Assert.Equal((2500m, 2000m, "УСН (без НДС)"), (Card("Касса").Balance, Card("Касса").Change, Card("Касса").Hint));
		// The total card sums the accounts: 5000 + 2500 and 8000 + 2000.
		Assert.Equal((7500m, 10000m, "Все счета", true), (Card("Итого").Balance, Card("Итого").Change, Card("Итого").Hint, Card("Итого").IsTotal));

		Document<PlannedExpenseViewModel>(session, lastDay, 9000m, account: "Касса");
		Document<PlannedExpenseViewModel>(session, today, 100000m, account: "Касса");
		// The plans are saved after the dashboard was opened, so it is refreshed before the
		// checks.
		dashboard.RefreshCommand.Execute(null);
		// The forecast is 2500 − 9000 = −6500, which is marked critical; the 100000 plan dated
		// today does not enter it.
		Assert.Equal((-6500m, true), (Card("Касса").Forecast, Card("Касса").IsCritical));
		// The total forecast is 5000 + (−6500) = −1500.
		Assert.Equal(-1500m, Card("Итого").Forecast);
		Assert.Contains(Card("Касса").ForecastLabel, TestSession.Texts(dashboard));
	}
}
