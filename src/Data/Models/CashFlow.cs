/*
 * Entity classes for money movements. A generic base holds the account, the gross sum, its VAT and
 * the analytics (article, project, division). Documents add a date. Planned documents point back
 * to the template they were made from, and actual documents point to the plan they settle.
 * Templates add a day of month and an off switch. The concrete income and expense classes fix the
 * type parameters, so an expense plan can only hold a payment template and an actual expense can
 * only link an expense plan. Transfers stand apart: they carry two accounts and no VAT or
 * analytics.
 */
using System.ComponentModel.DataAnnotations;

namespace ValmeTor.Data.Models;

/// <summary>What documents and templates share: an amount on an account, with its VAT and analytics.</summary>
public abstract class CashFlowEntry<TArticle> where TArticle : Article
{
	public virtual int Id { get; set; }
	public virtual string Description { get; set; }
	[Required(ErrorMessage = "Укажите счёт")] public virtual Account Account { get; set; }
	/// <summary>
	/// Gross amount. The analytics screens subtract VatSum from it when VAT is to be left out.
	/// </summary>
	public virtual decimal Sum { get; set; }
	/// <summary>
	/// The VAT part of Sum. For example, Sum 120 with VatSum 20 counts as 100 without VAT.
	/// </summary>
	public virtual decimal VatSum { get; set; }
	public virtual TArticle Category { get; set; }
	public virtual Project Project { get; set; }
	public virtual Division Subdivision { get; set; }
}

public abstract class CashFlowDocument<TArticle> : CashFlowEntry<TArticle> where TArticle : Article
{
	public virtual DateTime Date { get; set; } = DateTime.Today;
	/// <summary>
	/// Renders "№", the id, "от", the date as day.month.year, then the description.
	/// </summary>
	public override string ToString() => $"№{Id} от {Date:dd.MM.yyyy} {Description}";
}

public abstract class PlannedDocument<TArticle, TTemplate> : CashFlowDocument<TArticle>
	where TArticle : Article where TTemplate : CashFlowTemplate<TArticle>
{
	public virtual TTemplate Template { get; set; }
}

public abstract class ActualDocument<TArticle, TPlan> : CashFlowDocument<TArticle>
	where TArticle : Article where TPlan : CashFlowDocument<TArticle>
{
	public virtual TPlan Plan { get; set; }
}

public class PlannedExpense : PlannedDocument<ExpenseArticle, PaymentTemplate> { }

public class PlannedIncome : PlannedDocument<IncomeArticle, AccrualTemplate> { }

public class ActualExpense : ActualDocument<ExpenseArticle, PlannedExpense> { }

public class ActualIncome : ActualDocument<IncomeArticle, PlannedIncome> { }

public abstract class CashFlowTemplate<TArticle> : CashFlowEntry<TArticle> where TArticle : Article
{
	/// <summary>
	/// Day on which plans made from this template fall. FillPlansViewModel moves it down to the
	/// month's last day when the month is shorter.
	/// </summary>
	public virtual int DayOfMonth { get; set; } = 1;
	/// <summary>
	/// Disabled templates produce no plans when plans are filled, and the template journals hide
	/// them unless asked to show them.
	/// </summary>
	public virtual bool IsDisabled { get; set; }
}

public class PaymentTemplate : CashFlowTemplate<ExpenseArticle> { }

public class AccrualTemplate : CashFlowTemplate<IncomeArticle> { }

public class ActualTransfer
{
	public virtual int Id { get; set; }
	public virtual DateTime Date { get; set; } = DateTime.Today;
	public virtual string Description { get; set; }
	[Required(ErrorMessage = "Укажите счёт списания")] public virtual Account FromAccount { get; set; }
	[Required(ErrorMessage = "Укажите счёт зачисления")] public virtual Account ToAccount { get; set; }
	public virtual decimal Amount { get; set; }
	/// <summary>
	/// Shown in the transfer journal as IsDebt.
	/// </summary>
	public virtual bool IsLoan { get; set; }
}
