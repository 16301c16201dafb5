/*
 * Draws a CashFlowTable as grouped bars. Each column gets an equal slice of the width, and within
 * that slice each row's bar takes an equal share of the middle 80%. Row titles are drawn across
 * the top in their bar colours as a legend, and column titles are drawn under the bars. Any change
 * of Chart causes a redraw.
 */
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using ValmeTor.Data.Analytics;

namespace ValmeTor.Views.Analytics;

/// <summary>Bars of a table: a group per column, a bar per row (series), with the rows' titles as a legend.</summary>
public class AnalyticsChart : Control
{
	public static readonly StyledProperty<CashFlowTable> ChartProperty =
		AvaloniaProperty.Register<AnalyticsChart, CashFlowTable>(nameof(Chart));

	static readonly IBrush[] Palette = [Brushes.SeaGreen, Brushes.IndianRed, Brushes.SteelBlue, Brushes.Goldenrod];

	static AnalyticsChart() => AffectsRender<AnalyticsChart>(ChartProperty);

	public CashFlowTable Chart {
		get => GetValue(ChartProperty);
		set => SetValue(ChartProperty, value);
	}

	static FormattedText Text(string text, IBrush brush) =>
		new(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, Typeface.Default, 12, brush);

	public override void Render(DrawingContext context)
	{
		// A missing table, or one with no columns or no rows, draws nothing; this also keeps the
		// width divisions below from dividing by zero.
		if (Chart == null || Chart.Columns.Length == 0 || Chart.Rows.Count == 0)
			return;
		// Bars are scaled against the largest absolute value, floored at 1, so an all-zero table
		// gives flat bars instead of a division by zero; negative values are drawn upward like
		// positive ones.
		var max = Math.Max(1, Chart.Rows.SelectMany(r => r.Values).Select(Math.Abs).Max());
		const double top = 20, bottom = 20;
		var height = Bounds.Height - top - bottom;
		var groupWidth = Bounds.Width / Chart.Columns.Length;
		var barWidth = groupWidth * 0.8 / Chart.Rows.Count;
		for (var row = 0; row < Chart.Rows.Count; row++)
			context.DrawText(Text(Chart.Rows[row].Title, Palette[row % Palette.Length]), new Point(row * 120, 0));
		for (var column = 0; column < Chart.Columns.Length; column++) {
			// Example: with a group width of 100 and two rows, the bars start 10 in and are 40
			// wide each.
			var left = column * groupWidth + groupWidth * 0.1;
			for (var row = 0; row < Chart.Rows.Count; row++) {
				// Example: with max 120000 and a value of -30000, a 200-high plot area gives a bar
				// 50 high.
				var barHeight = (double)(Math.Abs(Chart.Rows[row].Values[column]) / max) * height;
				context.FillRectangle(Palette[row % Palette.Length], new Rect(left + row * barWidth, top + height - barHeight, barWidth, barHeight));
			}
			context.DrawText(Text(Chart.Columns[column], Brushes.Gray), new Point(left, top + height + 2));
		}
	}
}
