/*
 * Tests the cash-flow document cards and journals. Reference data comes from WithReferences and
 * documents are saved through their cards with TestSession.Save. Results are read back from the
 * journals' Rows and shown texts, and refused saves are checked through session.Messages.
 */
using Avalonia.Headless.XUnit;
using ValmeTor.Data.Models;
using ValmeTor.Journal.Nodes.CashFlow;
using ValmeTor.Journal.ViewModels.CashFlow;
using ValmeTor.ViewModels.CashFlow;
using ValmeTor.ViewModels.Reference;

namespace ValmeTor.Tests;

public class CashFlowTests
{
	/// <summary>An account "Расчётный" on the general regime, "Касса" on the simplified one, and articles.</summary>
	static TestSession WithReferences()
	{
		var session = new TestSession();
		session.Save<AccountViewModel>(c => c.Entity.Name = "Расчётный");
		session.Save<AccountViewModel>(c => { c.Entity.Name = "Касса"; c.Entity.TaxRegime = TaxRegime.Simplified; });
		session.Save<ExpenseArticleViewModel>(c => c.Entity.Name = "Аренда");
		session.Save<ExpenseArticleViewModel>(c => { c.Entity.Name = "Зарплата"; c.Entity.WithoutVatByDefault = true; });
		session.Save<IncomeArticleViewModel>(c => c.Entity.Name = "Продажи");
		return session;
	}

	[AvaloniaFact]
	public void ActualExpenseIsListedWithSumAndVat()
	{
		using var session = WithReferences();
		session.Save<ActualExpenseViewModel>(c => {
			TestSession.Pick(c.AccountEntryViewModel, "Расчётный");
			TestSession.Pick(c.CategoryEntryViewModel, "Аренда");
			// "Расчётный" is on the general regime and "Аренда" has no without-VAT default, so VAT
			// is shown.
			Assert.True(c.ShowVat);
			c.Entity.Sum = 12000m;
			c.Entity.VatSum = 2000m;
		});
		var journal = session.Open<ActualExpenseJournalViewModel>();
		var row = journal.Rows.Cast<ActualExpenseJournalNode>().Single();
		// The journal row lists the sum with its VAT included as entered, together with the names
		// of the account and the article.
		Assert.Equal((12000m, 2000m, "Расчётный", "Аренда"), (row.Sum, row.Vat, row.Account, row.ExpenseCategory));
		var texts = TestSession.Texts(journal);
		// The texts are expected in the current culture's N2 format.
		Assert.Contains(12000m.ToString("N2"), texts);
		Assert.Contains(2000m.ToString("N2"), texts);
	}

	[AvaloniaFact]
	public void VatRule()
	{
		using var session = WithReferences();
		// An article without VAT by default ticks "Без НДС", hides the VAT and saves it as 0.
		session.Save<ActualExpenseViewModel>(c => {
			TestSession.Pick(c.AccountEntryViewModel, "Расчётный");
			// VatSum is set before the article is picked. Picking "Зарплата" ticks WithoutVat,
			// which hides VAT, and saving then writes 0 over the 500.
			c.Entity.VatSum = 500m;
			TestSession.Pick(c.CategoryEntryViewModel, "Зарплата");
			Assert.True(c.WithoutVat);
			Assert.False(c.ShowVat);
		});
		// On the simplified regime VAT cannot be set at all.
		session.Save<PlannedExpenseViewModel>(c => {
			// On the simplified regime CanChangeVat is false whatever WithoutVat is, so the 500 is
			// saved as 0.
			TestSession.Pick(c.AccountEntryViewModel, "Касса");
			c.Entity.VatSum = 500m;
			Assert.False(c.CanChangeVat);
			Assert.False(c.ShowVat);
		});
		// An opened document starts with "Без НДС" ticked only when its VAT is 0.
		session.Save<PlannedIncomeViewModel>(c => {
			TestSession.Pick(c.AccountEntryViewModel, "Расчётный");
			// A new card (id 0) starts with WithoutVat unticked and no article is picked, so the
			// 300 is kept on the general regime.
			c.Entity.VatSum = 300m;
		});
		// Id 1 of each card type is expected to be the one document of that type saved above.
		Assert.Equal(0m, session.Open<ActualExpenseViewModel>(1).Entity.VatSum);
		// Reopened with a VAT of 0 and a non-zero id, the card starts with "Без НДС" ticked.
		Assert.True(session.Open<ActualExpenseViewModel>(1).WithoutVat);
		Assert.Equal(0m, session.Open<PlannedExpenseViewModel>(1).Entity.VatSum);
		var income = session.Open<PlannedIncomeViewModel>(1);
		Assert.Equal(300m, income.Entity.VatSum);
		Assert.False(income.WithoutVat);
	}

	[AvaloniaFact]
	public void ActualIncomeShowsThePlanItPays()
	{
		using var session = WithReferences();
		// The plan is saved first so that the actual income can pick it; the picker item is found
		// by the plan's ToString().
		var plan = session.Save<PlannedIncomeViewModel>(c => { TestSession.Pick(c.AccountEntryViewModel, "Расчётный"); c.Entity.Description = "Аванс"; }).Entity;
		session.Save<ActualIncomeViewModel>(c => {
			TestSession.Pick(c.AccountEntryViewModel, "Расчётный");
			TestSession.Pick(c.PlannedIncomeEntryViewModel, plan.ToString());
			c.Entity.Sum = 1000m;
		});
		var journal = session.Open<ActualIncomeJournalViewModel>();
		// The actual income's journal row shows the id of the plan it pays as PlanNumber.
		Assert.Equal(plan.Id, journal.Rows.Cast<ActualIncomeJournalNode>().Single().PlanNumber);
		// The plan's Description is listed as Purpose in the planned-income journal.
		Assert.Equal("Аванс", session.Open<PlannedIncomeJournalViewModel>().Rows.Cast<PlannedIncomeJournalNode>().Single().Purpose);
		Assert.Contains("Расчётный", TestSession.Texts(journal));
	}

	[AvaloniaFact]
	public void TransferIsListedWithBothAccounts()
	{
		using var session = WithReferences();
		session.Save<ActualTransferViewModel>(c => {
			TestSession.Pick(c.FromAccountViewModel, "Расчётный");
			TestSession.Pick(c.ToAccountViewModel, "Касса");
			c.Entity.Amount = 5000m;
			c.Entity.IsLoan = true;
		});
		var journal = session.Open<ActualTransferJournalViewModel>();
		var row = journal.Rows.Cast<ActualTransferJournalNode>().Single();
		// The transfer's Amount is listed as Sum, and IsLoan as IsDebt.
		Assert.Equal(("Расчётный", "Касса", 5000m, true), (row.FromAccountName, row.ToAccountName, row.Sum, row.IsDebt));
		Assert.Contains("Касса", TestSession.Texts(journal));
	}

	[AvaloniaFact]
	public void DocumentWithoutAccountIsRefused()
	{
		using var session = WithReferences();
		// The expense has no account and the transfer has no receiving account. Both saves are
		// refused with one message each, in that order, and both journals stay empty.
		session.Save<ActualExpenseViewModel>(c => c.Entity.Sum = 100m);
		session.Save<ActualTransferViewModel>(c => TestSession.Pick(c.FromAccountViewModel, "Касса"));
		Assert.Equal(["Укажите счёт", "Укажите счёт зачисления"], session.Messages);
		Assert.Empty(session.Open<ActualExpenseJournalViewModel>().Rows);
		Assert.Empty(session.Open<ActualTransferJournalViewModel>().Rows);
	}
}
