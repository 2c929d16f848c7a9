// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.Data
// (sort orders, summary kinds and the summary/selection event arguments of the grid).
using System;

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }
	public enum SummaryItemType { None, Sum, Min, Max, Count, Average, Custom }
	public enum CustomSummaryProcess { Start, Calculate, Finalize }

	/// <summary>One step of a custom summary: Start (once), Calculate (once per row), Finalize (once).</summary>
	public class CustomSummaryEventArgs : EventArgs
	{
		public CustomSummaryEventArgs(object item, CustomSummaryProcess process, int rowHandle, object totalValue)
		{
			Item = item;
			SummaryProcess = process;
			RowHandle = rowHandle;
			TotalValue = totalValue;
		}
		public object Item { get; private set; }
		public CustomSummaryProcess SummaryProcess { get; private set; }
		public int RowHandle { get; private set; }
		public object TotalValue { get; set; }
	}
	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

	public class SelectionChangedEventArgs : EventArgs { }
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
