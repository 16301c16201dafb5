/*
 * Cards for payment and accrual templates, plus the screen that turns templates into plans for a
 * month. Fill creates expense plans from payment templates and income plans from accrual
 * templates. It commits once, reports how many plans were made, notifies the plan journals and
 * closes the screen. Each kind skips disabled templates and templates that already have a plan in
 * that month, so running Fill again for the same month creates nothing new.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ValmeTor.Data.Models;

namespace ValmeTor.ViewModels.Templates;

public class PaymentTemplateViewModel(CardDependencies dependencies, int id = 0)
	: VatCardViewModelBase<PaymentTemplate, ExpenseArticle>(dependencies, id, "Шаблон платежа");

public class AccrualTemplateViewModel(CardDependencies dependencies, int id = 0)
	: VatCardViewModelBase<AccrualTemplate, IncomeArticle>(dependencies, id, "Шаблон начисления");

/// <summary>Makes the plans of a month from the templates that are on and have no plan in it yet.</summary>
public partial class FillPlansViewModel(CardDependencies dependencies) : ObservableObject
{
	/// <summary>
	/// Month names from January to December. The analytics screens reuse this array, so index 0 is
	/// January.
	/// </summary>
	public static string[] Months { get; } = [
		"Январь", "Февраль", "Март", "Апрель", "Май", "Июнь",
		"Июль", "Август", "Сентябрь", "Октябрь", "Ноябрь", "Декабрь"
	];

	public string Title => "Заполнить планы";

	[ObservableProperty]
	private int selectedMonthIndex = DateTime.Today.Month - 1;

	[ObservableProperty]
	private int selectedYear = DateTime.Today.Year;

	[RelayCommand]
	void Fill()
	{
		// The first day of the chosen month. SelectedMonthIndex is zero-based.
		var month = new DateTime(SelectedYear, SelectedMonthIndex + 1, 1);
		var count = Fill<ExpenseArticle, PaymentTemplate, PlannedExpense>(month) + Fill<IncomeArticle, AccrualTemplate, PlannedIncome>(month);
		// One commit after both kinds, so the new expense and income plans are stored together.
		dependencies.UnitOfWork.Commit();
		dependencies.Interactive.ShowMessage($"Создано планов: {count}");
		// Tells the journals of both plan types to reload.
		dependencies.ChangeWatcher.Notify(typeof(PlannedExpense), typeof(PlannedIncome));
		dependencies.Navigation.CloseViewModel(this);
	}

	[RelayCommand]
	void Cancel() => dependencies.Navigation.CloseViewModel(this);

	int Fill<TArticle, TTemplate, TPlan>(DateTime month)
		where TArticle : Article where TTemplate : CashFlowTemplate<TArticle> where TPlan : PlannedDocument<TArticle, TTemplate>, new()
	{
		var uow = dependencies.UnitOfWork;
		var next = month.AddMonths(1);
		// Ids of templates that already have a plan dated inside [month, next month). Plans made
		// without a template are ignored.
		var filled = uow.GetAll<TPlan>().Where(p => p.Template != null && p.Date >= month && p.Date < next).Select(p => p.Template.Id).ToList();
		// Enabled templates not yet used in this month. Each one gets exactly one new plan.
		var templates = uow.GetAll<TTemplate>().Where(t => !t.IsDisabled && !filled.Contains(t.Id)).ToList();
		var lastDay = DateTime.DaysInMonth(month.Year, month.Month);
		foreach (var template in templates)
			uow.Save(new TPlan {
				Date = month.AddDays(Math.Min(template.DayOfMonth, lastDay) - 1),
				Description = template.Description,
				Account = template.Account,
				Sum = template.Sum,
				VatSum = template.VatSum,
				Category = template.Category,
				Project = template.Project,
				Subdivision = template.Subdivision,
				Template = template
			});
		// The number of plans created, which Fill adds up for the message.
		return templates.Count;
	}
}
