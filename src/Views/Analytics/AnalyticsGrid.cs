/*
 * Shows a CashFlowTable as a grid of TextBlocks and rebuilds the whole content whenever the table
 * or the amount format changes. Grid row 0 holds the column titles and grid column 0 the row
 * titles, so table cell (r, c) lands at grid (r+1, c+1). Amounts are right-aligned, and the title
 * and amounts of a total row are bold.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using ValmeTor.Data.Analytics;
using ValmeTor.ViewModels.Analytics;

namespace ValmeTor.Views.Analytics;

/// <summary>Shows a table of the analytics: a column per table column, amounts in the chosen format, totals bold.</summary>
public class AnalyticsGrid : UserControl
{
	public static readonly StyledProperty<CashFlowTable> TableProperty =
		AvaloniaProperty.Register<AnalyticsGrid, CashFlowTable>(nameof(Table));

	public static readonly StyledProperty<AmountFormat> AmountFormatProperty =
		AvaloniaProperty.Register<AnalyticsGrid, AmountFormat>(nameof(AmountFormat));

	public CashFlowTable Table {
		get => GetValue(TableProperty);
		set => SetValue(TableProperty, value);
	}

	public AmountFormat AmountFormat {
		get => GetValue(AmountFormatProperty);
		set => SetValue(AmountFormatProperty, value);
	}

	/// <summary>
	/// Thousands keep one decimal and millions two, in the current culture's grouping. For example,
	/// 1234567 gives 1,234.6 or 1.23 in an invariant-style culture. Any other format, including the
	/// default, shows the plain amount with two decimals.
	/// </summary>
	public static string Format(decimal value, AmountFormat format) => format switch {
		AmountFormat.Thousands => (value / 1_000m).ToString("N1"),
		AmountFormat.Millions => (value / 1_000_000m).ToString("N2"),
		_ => value.ToString("N2")
	};

	protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
	{
		base.OnPropertyChanged(change);
		// Only these two properties trigger a rebuild; any other property change leaves the
		// current grid as it is.
		if (change.Property != TableProperty && change.Property != AmountFormatProperty)
			return;
		var grid = new Grid();
		// Content is replaced before the null check, so clearing the table leaves an empty scroll
		// viewer rather than stale cells.
		Content = new ScrollViewer { HorizontalScrollBarVisibility = Avalonia.Controls.Primitives.ScrollBarVisibility.Auto, Content = grid };
		if (Table == null)
			return;
		// There is one Auto column more than the table has, to hold the row titles; the row
		// definitions likewise add one for the header row.
		grid.ColumnDefinitions = new ColumnDefinitions(string.Join(",", Enumerable.Repeat("Auto", Table.Columns.Length + 1)));
		grid.RowDefinitions = new RowDefinitions(string.Join(",", Enumerable.Repeat("Auto", Table.Rows.Count + 1)));

		void Cell(int row, int column, string text, bool bold)
		{
			var cell = new TextBlock {
				Text = text,
				Margin = new Thickness(8, 4),
				FontWeight = bold ? FontWeight.Bold : FontWeight.Normal,
				TextAlignment = column == 0 ? TextAlignment.Left : TextAlignment.Right
			};
			Grid.SetRow(cell, row);
			Grid.SetColumn(cell, column);
			grid.Children.Add(cell);
		}

		for (var column = 0; column < Table.Columns.Length; column++)
			Cell(0, column + 1, Table.Columns[column], true);
		for (var row = 0; row < Table.Rows.Count; row++) {
			var tableRow = Table.Rows[row];
			Cell(row + 1, 0, tableRow.Title, tableRow.IsTotal);
			// Cells are added for each value the row actually has, so a row with fewer values than
			// there are columns leaves its trailing cells empty.
			for (var column = 0; column < tableRow.Values.Length; column++)
				Cell(row + 1, column + 1, Format(tableRow.Values[column], AmountFormat), tableRow.IsTotal);
		}
	}
}
