/*
 * Reference entities that documents point to: accounts with a tax regime, divisions that can nest
 * under a chief division, projects bound to a division and able to be archived, and income or
 * expense articles. Each shows its Name as its text.
 */
using System.ComponentModel.DataAnnotations;

namespace ValmeTor.Data.Models;

/// <summary>
/// The Display names are what the account cards on the balance dashboard show as the hint under an
/// account.
/// </summary>
public enum TaxRegime
{
	[Display(Name = "ОСН (с НДС)")] General,
	[Display(Name = "УСН (без НДС)")] Simplified
}

public class Account
{
	public virtual int Id { get; set; }
	[Required(ErrorMessage = "Заполните название")] public virtual string Name { get; set; }
	public virtual TaxRegime TaxRegime { get; set; }
	public override string ToString() => Name;
}

public class Division
{
	public virtual int Id { get; set; }
	[Required(ErrorMessage = "Заполните название")] public virtual string Name { get; set; }
	/// <summary>
	/// Parent division. The division card leaves the division itself out of the choices for this
	/// field.
	/// </summary>
	public virtual Division ChiefDivision { get; set; }
	public override string ToString() => Name;
}

public class Project
{
	public virtual int Id { get; set; }
	[Required(ErrorMessage = "Заполните название")] public virtual string Name { get; set; }
	public virtual Division Subdivision { get; set; }
	/// <summary>
	/// Archived projects are left out of the project journal unless its filter asks for them, and
	/// they are drawn grey there.
	/// </summary>
	public virtual bool IsArchive { get; set; }
	public override string ToString() => Name;
}

/// <summary>An income or expense article.</summary>
public abstract class Article
{
	public virtual int Id { get; set; }
	[Required(ErrorMessage = "Заполните название")] public virtual string Name { get; set; }
	public virtual bool WithoutVatByDefault { get; set; }
	public override string ToString() => Name;
}

public class ExpenseArticle : Article { }

public class IncomeArticle : Article { }
