using CommunityToolkit.Mvvm.ComponentModel;
using QS.ViewModels.Control.EEVM;
using ValmeTor.Data.Models;

namespace ValmeTor.ViewModels;

/// <summary>
/// A document or template card with VAT: VAT can be set only on an account on the general regime, an article
/// proposes its "without VAT" default, and VAT that is not shown is saved as 0.
/// </summary>
public abstract partial class VatCardViewModelBase<TEntity, TArticle> : CardViewModelBase<TEntity>
	where TEntity : CashFlowEntry<TArticle>, new() where TArticle : Article
{
	protected VatCardViewModelBase(CardDependencies dependencies, int id, string title) : base(dependencies, id, title)
	{
		withoutVat = id != 0 && Entity.VatSum == 0;
		AccountEntryViewModel = Entry(() => Entity.Account, account => {
			Entity.Account = account;
			OnPropertyChanged(nameof(CanChangeVat));
			OnPropertyChanged(nameof(ShowVat));
		});
		ProjectEntryViewModel = Entry(() => Entity.Project, project => Entity.Project = project);
		SubdivisionEntryViewModel = Entry(() => Entity.Subdivision, division => Entity.Subdivision = division);
		CategoryEntryViewModel = Entry(() => Entity.Category, article => {
			Entity.Category = article;
			if (article != null)
				WithoutVat = article.WithoutVatByDefault;
		});
	}

	public EntityEntryViewModel<Account> AccountEntryViewModel { get; }
	public EntityEntryViewModel<Project> ProjectEntryViewModel { get; }
	public EntityEntryViewModel<Division> SubdivisionEntryViewModel { get; }
	public EntityEntryViewModel<TArticle> CategoryEntryViewModel { get; }

	[ObservableProperty, NotifyPropertyChangedFor(nameof(ShowVat))]
	private bool withoutVat;

	public bool CanChangeVat => Entity.Account?.TaxRegime == TaxRegime.General;

	public bool ShowVat => CanChangeVat && !WithoutVat;

	protected override void OnSaving()
	{
		if (!ShowVat)
			Entity.VatSum = 0;
	}
}
