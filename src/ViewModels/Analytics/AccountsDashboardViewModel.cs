/*
 * Builds balance cards for every account plus a total. All actual incomes, expenses and transfers
 * become signed flows per account. The all-time sum of these flows is the balance, the current
 * month's part is the change, and adding this month's plans dated after today gives the month-end
 * forecast. The cards are built once in the constructor and again whenever RefreshCommand runs.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using QS.DomainModel.UoW;
using QS.Project.Converters;
using ValmeTor.Data.Analytics;
using ValmeTor.Data.Models;

namespace ValmeTor.ViewModels.Analytics;

/// <summary>An account's balance, its change in the current month and the forecast at the month's end.</summary>
public record AccountCard(string Label, string Hint, decimal Balance, decimal Change, decimal Forecast, bool IsTotal = false)
{
	public string Formatted => Balance.ToString("N2");
	/// <summary>
	/// The format writes "+" before positive values, "-" before negative ones and plain 0.00 for
	/// zero, so a change of 1500 shows as +1,500.00 in cultures that use those separators.
	/// </summary>
	public string Delta => $"{Change.ToString("+#,0.00;-#,0.00;0.00")} за месяц";
	public string ForecastLabel => $"Прогноз на конец месяца: {Forecast:N2}";
	public bool IsNegative => Balance < 0;
	public bool IsDeltaPositive => Change > 0;
	public bool IsDeltaNegative => Change < 0;
	/// <summary>
	/// True when the month-end forecast is below zero.
	/// </summary>
	public bool IsCritical => Forecast < 0;
}

public partial class AccountsDashboardViewModel : ObservableObject
{
	readonly IUnitOfWork unitOfWork;

	public AccountsDashboardViewModel(IUnitOfWork unitOfWork)
	{
		this.unitOfWork = unitOfWork;
		// Fills Accounts at once so the screen has cards before any refresh.
		Refresh();
	}

	public string Title => "Остатки на счетах";

	[ObservableProperty]
	private List<AccountCard> accounts;

	[RelayCommand]
	void Refresh()
	{
		var today = DateTime.Today;
		var monthStart = new DateTime(today.Year, today.Month, 1);
		// Transfers are read once and used twice below: as money arriving on the receiving account
		// and as money leaving the sending account.
		var transfers = unitOfWork.Query<ActualTransfer>().Select(t => new { From = t.FromAccount.Id, To = t.ToAccount.Id, t.Date, t.Amount }).ToList();
		// Incomes count as positive and expenses as negative, so summing the flows for an account
		// gives its balance.
		var flows = Flows(Movement.Load<ActualIncome, IncomeArticle>(unitOfWork), 1)
			.Concat(Flows(Movement.Load<ActualExpense, ExpenseArticle>(unitOfWork), -1))
			.Concat(transfers.Select(t => (Account: t.To, t.Date, Sum: t.Amount)))
			.Concat(transfers.Select(t => (Account: t.From, t.Date, Sum: -t.Amount)))
			.ToList();
		var plans = Flows(Movement.Load<PlannedIncome, IncomeArticle>(unitOfWork), 1)
			.Concat(Flows(Movement.Load<PlannedExpense, ExpenseArticle>(unitOfWork), -1))
			.Where(p => p.Date > today && p.Date < monthStart.AddMonths(1))
			.ToList();

		// isOf decides which account ids the card covers: one id for an account's card, every id
		// for the total.
		AccountCard Card(string label, string hint, Func<int, bool> isOf, bool isTotal = false)
		{
			var balance = flows.Where(f => isOf(f.Account)).Sum(f => f.Sum);
			// The change counts only flows dated within the current calendar month.
			var change = flows.Where(f => isOf(f.Account) && f.Date >= monthStart && f.Date < monthStart.AddMonths(1)).Sum(f => f.Sum);
			// Forecast is the balance plus the remaining planned flows. For example, a balance of
			// 1000 with 500 of planned income and 200 of planned expense gives 1300.
			return new(label, hint, balance, change, balance + plans.Where(p => isOf(p.Account)).Sum(p => p.Sum), isTotal);
		}

		Accounts = unitOfWork.Query<Account>().OrderBy(a => a.Name).ToList()
			.Select(a => Card(a.Name, (string)EnumTitleConverter.Instance.Convert(a.TaxRegime, typeof(string), null, CultureInfo.CurrentCulture), id => id == a.Id))
			.Append(Card("Итого", "Все счета", _ => true, true))
			.ToList();
	}

	/// <summary>
	/// Turns movements into flows with their sign applied: +1 for income, -1 for expense.
	/// </summary>
	static IEnumerable<(int Account, DateTime Date, decimal Sum)> Flows(List<Movement> movements, int sign) =>
		movements.Select(m => (m.AccountId, m.Date, sign * m.Sum));
}
