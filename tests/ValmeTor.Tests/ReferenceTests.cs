/*
 * Tests the reference cards and their journals for accounts, divisions, projects and articles. It
 * checks what the journals list and show, that saved data is read back by a new TestSession on the
 * same database file, and that a refused save keeps its card open.
 */
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using ValmeTor.Data.Models;
using ValmeTor.Journal.ViewModels.Reference;
using ValmeTor.ViewModels.Reference;

namespace ValmeTor.Tests;

public class ReferenceTests
{
	[AvaloniaFact]
	public void AccountsAreListedWithTheirRegimesAndOutliveARestart()
	{
		string path;
		// The first session is disposed before the second opens the same file, so the second reads
		// only what was saved to it.
		using (var session = new TestSession()) {
			path = session.DatabasePath;
			session.Save<AccountViewModel>(c => c.Entity.Name = "Расчётный");
			session.Save<AccountViewModel>(c => { c.Entity.Name = "Касса"; c.Entity.TaxRegime = TaxRegime.Simplified; });
			// After two successful saves no page is left open.
			Assert.Empty(session.Navigation.Pages);
		}
		using var restarted = new TestSession(path);
		var texts = TestSession.Texts(restarted.Open<AccountJournalViewModel>());
		Assert.Contains("Расчётный", texts);
		// "Расчётный" keeps the default TaxRegime and is listed with the title "ОСН (с НДС)".
		Assert.Contains("ОСН (с НДС)", texts);
		Assert.Contains("Касса", texts);
		Assert.Contains("УСН (без НДС)", texts);
	}

	[AvaloniaFact]
	public void DivisionJournalShowsTheHead()
	{
		using var session = new TestSession();
		session.Save<DivisionViewModel>(c => c.Entity.Name = "Продажи");
		var child = session.Save<DivisionViewModel>(c => {
			c.Entity.Name = "Опт";
			TestSession.Pick(c.ParentDivisionViewModel, "Продажи");
		});
		var journal = session.Open<DivisionJournalViewModel>();
		Assert.Equal("Продажи", journal.Rows.Cast<Division>().Single(d => d.Name == "Опт").ChiefDivision.Name);
		// "Продажи" is shown twice: once as its own row and once as the head of "Опт".
		Assert.Equal(2, TestSession.Texts(journal).Count(t => t == "Продажи"));
		// Editing the first row, expected to be "Продажи", opens a card whose parent picker leaves
		// out that division itself.
		journal.EditCommand.Execute(journal.Rows[0]);
		Assert.DoesNotContain(((DivisionViewModel)session.Navigation.Current.ViewModel).ParentDivisionViewModel.Items, d => d.Name == "Продажи");
	}

	[AvaloniaFact]
	public void ArchivedProjectIsHiddenUntilAskedForAndGrey()
	{
		using var session = new TestSession();
		session.Save<DivisionViewModel>(c => c.Entity.Name = "Опт");
		session.Save<ProjectViewModel>(c => { c.Entity.Name = "Сайт"; TestSession.Pick(c.SubdivisionViewModel, "Опт"); });
		var journal = session.Open<ProjectJournalViewModel>();
		var row = journal.Rows.Cast<ProjectJournalNode>().Single();
		Assert.Equal("Опт", row.Subdivision);
		// An active project's row is drawn in black.
		Assert.Equal(Brushes.Black, row.RowColor);

		journal.EditCommand.Execute(row);
		var card = (ProjectViewModel)session.Navigation.Current.ViewModel;
		card.Entity.IsArchive = true;
		// Once the project is saved as archived, the already open journal no longer lists it.
		card.SaveCommand.Execute(null);
		Assert.Empty(journal.Rows);

		((ProjectFilterViewModel)journal.Filter).ShowArchived = true;
		// With archived projects asked for, the project is listed again, in grey.
		Assert.Equal(Brushes.Gray, journal.Rows.Cast<ProjectJournalNode>().Single().RowColor);
		Assert.Contains("Показать архивные", TestSession.Texts(journal));
	}

	[AvaloniaFact]
	public void ArticlesKeepWithoutVatByDefault()
	{
		using var session = new TestSession();
		session.Save<IncomeArticleViewModel>(c => { c.Entity.Name = "Субсидии"; c.Entity.WithoutVatByDefault = true; });
		session.Save<ExpenseArticleViewModel>(c => { c.Entity.Name = "Зарплата"; c.Entity.WithoutVatByDefault = true; });
		var incomes = session.Open<IncomeArticleJournalViewModel>();
		var expenses = session.Open<ExpenseArticleJournalViewModel>();
		Assert.Contains("Субсидии", TestSession.Texts(incomes));
		Assert.Contains("Зарплата", TestSession.Texts(expenses));

		// Each article card reopens with the without-VAT flag read back as saved.
		incomes.EditCommand.Execute(incomes.Rows[0]);
		Assert.True(((IncomeArticleViewModel)session.Navigation.Current.ViewModel).Entity.WithoutVatByDefault);
		expenses.EditCommand.Execute(expenses.Rows[0]);
		Assert.True(((ExpenseArticleViewModel)session.Navigation.Current.ViewModel).Entity.WithoutVatByDefault);
	}

	[AvaloniaFact]
	public void EmptyNameIsRefusedWithAMessage()
	{
		using var session = new TestSession();
		// An empty name is refused with a single message; the card stays current and nothing is
		// saved.
		var card = session.Save<AccountViewModel>(c => c.Entity.Name = "");
		Assert.Equal(["Заполните название"], session.Messages);
		Assert.Same(card, session.Navigation.Current.ViewModel);
		Assert.Empty(session.Open<AccountJournalViewModel>().Rows);
	}
}
