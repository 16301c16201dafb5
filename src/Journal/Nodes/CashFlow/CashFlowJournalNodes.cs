/*
 * Flat row shapes that the cash-flow journals project documents into. A shared base holds the id,
 * date, purpose, sum and VAT. Each subtype adds the names of related entities as plain strings, so
 * the grid binds to ready text instead of entities.
 */
namespace ValmeTor.Journal.Nodes.CashFlow;

public abstract class DocumentJournalNode
{
	public int Id { get; set; }
	public DateTime Date { get; set; }
	public string Purpose { get; set; }
	public decimal Sum { get; set; }
	public decimal Vat { get; set; }
}

public class ActualExpenseJournalNode : DocumentJournalNode
{
	public string Account { get; set; }
	public string Subdivision { get; set; }
	public string Project { get; set; }
	public string ExpenseCategory { get; set; }
	/// <summary>
	/// Id of the linked plan, or null when the document settles no plan.
	/// </summary>
	public int? PlanNumber { get; set; }
}

public class ActualIncomeJournalNode : DocumentJournalNode
{
	public string AccountName { get; set; }
	public string ProjectName { get; set; }
	public string DivisionName { get; set; }
	public string CashflowArticleName { get; set; }
	/// <summary>
	/// Id of the linked plan, or null when there is none.
	/// </summary>
	public int? PlanNumber { get; set; }
}

public class PlannedExpenseJournalNode : DocumentJournalNode
{
	public string Account { get; set; }
	public string Subdivision { get; set; }
	public string Project { get; set; }
	public string FinancialArticle { get; set; }
}

/// <summary>
/// Reuses the planned expense columns, so an income plan's article name is stored in
/// FinancialArticle.
/// </summary>
public class PlannedIncomeJournalNode : PlannedExpenseJournalNode { }
