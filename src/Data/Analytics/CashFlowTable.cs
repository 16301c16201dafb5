/*
 * Describes the cash-flow analytics: a table of titled columns and rows to show, choices of kind,
 * source and column grouping with Russian display names, and a flat movement record. Load fills
 * movements from documents of any given type in one untracked query.
 */
using System.ComponentModel.DataAnnotations;
using QS.DomainModel.UoW;
using ValmeTor.Data.Models;

namespace ValmeTor.Data.Analytics
{
	/// <summary>A table of the analytics: its column titles and rows, a value per column.</summary>
	public record CashFlowTable(string[] Columns, IReadOnlyList<CashFlowRow> Rows);

	public enum CashFlowKind
	{
		[Display(Name = "Доходы")] Income,
		[Display(Name = "Расходы")] Expense
	}

	public enum CashFlowSource
	{
		[Display(Name = "Факт")] Fact,
		[Display(Name = "План")] Plan
	}

	public enum CashFlowColumns
	{
		[Display(Name = "По месяцам")] Months,
		[Display(Name = "По проектам")] Projects
	}

	/// <summary>One document as the analytics read it.</summary>
	public record Movement(int AccountId, DateTime Date, decimal Sum, decimal VatSum, string Article, int? DivisionId, string Project)
	{
		/// <summary>
		/// Reads only the account id, date, sums, article name, division id and project name. The
		/// int? cast lets a document without a division give null instead of failing.
		/// </summary>
		public static List<Movement> Load<TDocument, TArticle>(IUnitOfWork unitOfWork)
			where TDocument : CashFlowDocument<TArticle> where TArticle : Article =>
			unitOfWork.Query<TDocument>()
				.Select(d => new Movement(d.Account.Id, d.Date, d.Sum, d.VatSum, d.Category.Name, (int?)d.Subdivision.Id, d.Project.Name))
				.ToList();
	}
}
