/*
 * Tests for payment and accrual templates. WithTemplates saves an account and three templates
 * through their cards. The first test checks that the template journals list those templates and
 * hide disabled ones until the filter asks for them. The second test fills plans for one month
 * from the templates, checking the dates and that a repeat fill creates nothing.
 */
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using ValmeTor.Data.Models;
using ValmeTor.Journal.Nodes.CashFlow;
using ValmeTor.Journal.ViewModels.CashFlow;
using ValmeTor.Journal.ViewModels.Templates;
using ValmeTor.ViewModels.Reference;
using ValmeTor.ViewModels.Templates;

namespace ValmeTor.Tests;

public class TemplateTests
{
	/// <summary>"Аренда" 50 000,00 on day 31, "Абонентская плата" 30 000,00 on day 5, and a disabled "Связь".</summary>
	static TestSession WithTemplates()
	{
		// The caller owns the returned session and disposes it through its using declaration.
		var session = new TestSession();
		// The account is saved first so that Pick can find "Расчётный" among each template card's
		// account items.
		session.Save<AccountViewModel>(c => c.Entity.Name = "Расчётный");
		session.Save<PaymentTemplateViewModel>(c => {
			TestSession.Pick(c.AccountEntryViewModel, "Расчётный");
			(c.Entity.Description, c.Entity.Sum, c.Entity.DayOfMonth) = ("Аренда", 50000m, 31);
		});
		session.Save<AccrualTemplateViewModel>(c => {
			TestSession.Pick(c.AccountEntryViewModel, "Расчётный");
			(c.Entity.Description, c.Entity.Sum, c.Entity.DayOfMonth) = ("Абонентская плата", 30000m, 5);
		});
		session.Save<PaymentTemplateViewModel>(c => {
			TestSession.Pick(c.AccountEntryViewModel, "Расчётный");
			(c.Entity.Description, c.Entity.IsDisabled) = ("Связь", true);
		});
		return session;
	}

	[AvaloniaFact]
	public void TemplatesAreListedAndDisabledOnesHiddenUntilAskedFor()
	{
		using var session = WithTemplates();
		var payments = session.Open<PaymentTemplateJournalViewModel>();
		Assert.Equal(["Аренда"], payments.Rows.Cast<PaymentTemplateJournalNode>().Select(r => r.PaymentPurpose));
		((TemplateFilterViewModel)payments.Filter).ShowDisabled = true;
		// Setting ShowDisabled changes the rows read through Rows, so "Связь" now appears.
		var disabled = payments.Rows.Cast<PaymentTemplateJournalNode>().Single(r => r.PaymentPurpose == "Связь");
		// Disabled templates are drawn in gray to set them apart from active ones.
		Assert.Equal(Brushes.Gray, disabled.RowColor);
		Assert.Contains("Показать отключённые", TestSession.Texts(payments));

		var accruals = session.Open<AccrualTemplateJournalViewModel>();
		Assert.Equal(30000m, accruals.Rows.Cast<AccrualTemplateJournalNode>().Single().Sum);
		Assert.Contains("Абонентская плата", TestSession.Texts(accruals));
	}

	[AvaloniaFact]
	public void FillMakesEachPlanOnceOnTheDayTheMonthHas()
	{
		using var session = WithTemplates();
		var fill = session.Open<FillPlansViewModel>();
		(fill.SelectedMonthIndex, fill.SelectedYear) = (1, 2027);
		// Month index 1 with year 2027 asks for February 2027, as the expected dates below show.
		fill.FillCommand.Execute(null);
		// Only the two enabled templates yield plans; the disabled "Связь" is skipped.
		Assert.Equal(["Создано планов: 2"], session.Messages);
		// Filling closes the fill page, leaving no open pages.
		Assert.Empty(session.Navigation.Pages);

		var expense = session.Open<PlannedExpenseJournalViewModel>().Rows.Cast<PlannedExpenseJournalNode>().Single();
		// Day 31 does not exist in February 2027, which is not a leap year, so the plan falls on
		// the month's last day, 28.
		Assert.Equal((new DateTime(2027, 2, 28), "Аренда", 50000m, "Расчётный"), (expense.Date, expense.Purpose, expense.Sum, expense.Account));
		var income = session.Open<PlannedIncomeJournalViewModel>().Rows.Cast<PlannedIncomeJournalNode>().Single();
		Assert.Equal(new DateTime(2027, 2, 5), income.Date);

		fill = session.Open<FillPlansViewModel>();
		(fill.SelectedMonthIndex, fill.SelectedYear) = (1, 2027);
		fill.FillCommand.Execute(null);
		// A second fill for the same month finds the plans already made and creates none, so the
		// expense journal still holds one row.
		Assert.Equal("Создано планов: 0", session.Messages.Last());
		Assert.Single(session.Open<PlannedExpenseJournalViewModel>().Rows);
	}
}
