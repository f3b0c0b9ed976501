/*
 * Declares what a data grid offers to shared data and filtering code: its items source, filter
 * criteria, columns, summaries and selection. It also declares calls that raise the grid's custom
 * sort, group, filter, summary, unbound-column and validation hooks, and calls that refresh rows,
 * headers and summary totals. Nested interfaces describe the column, group summary and total
 * summary settings that this code reads.
 */
using DevExpress.Data.Filtering;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

#nullable enable
namespace DevExpress.Maui.Core.Internal {
	public interface IDataGrid {
		object? ItemsSource { get; }
		CriteriaOperator? FilterCriteria { get; }
		FilteringUIContext FilteringContext { get; }
		bool IsLoaded { get; }
		bool AllowInitiallySelectedRow { get; }
		IEnumerable<IGroupSummary> GroupSummaries { get; }
		IEnumerable<ITotalSummary> TotalSummaries { get; }
		IColumn? GroupColumn { get; }
		IEnumerable<IColumn> Columns { get; }
		IColumn? GetColumnByFieldName(string fieldName);
		bool HasUserFilter { get; }
		/// <summary>
		/// Both the selected row handle and SelectedItem are settable, so callers can move the
		/// selection through either one.
		/// </summary>
		int SelectedRowHandle { get; set; }
		object? SelectedItem { get; set; }
		void ShowDetailEditForm(int rowHandle, bool animated, DetailFormOwner detailFormOwner, DetailFormViewModelBase? parentViewModel);
		void CloseEditor(bool x);
		void RaiseCalculateCustomSummary(DevExpress.Data.CustomSummaryEventArgs e);
		void UpdateVisibleColumns(bool x);
		void UpdateHeaders();
		bool IsLocked();
		void OnDataControllerSelectionChanged();
		void UpdateRows();
		void UpdateTotalSummaryValues();
		void UpdateTotalSummariesInNative();
		void UpdateRow(int controllerRowHandle);
		void CloseEditorOnUpdateRows();
		void UpdateRowsOrScheduleRebuild();
		void RaiseValidationError(string ex);
		/// <summary>
		/// Takes both rows' source indexes and values, so the grid's handler can compare the rows
		/// directly. The result is nullable.
		/// </summary>
		int? RaiseCustomColumnSort(IColumn column, int sourceIndex1, int sourceIndex2, object value1, object value2);
		bool? RaiseCustomColumnGroup(IColumn column, int sourceIndex1, int sourceIndex2, object value1, object value2);
		string? GetDisplayText(object? value, int rowHandle, string fieldName);
		object? RaiseGetCustomUnboundColumnData(string fieldName, int sourceIndex, object value);
		void RaiseSetCustomUnboundColumnData(string fieldName, int sourceIndex, object? value);
		bool RaiseCustomRowFilter(int listSourceRow, bool fit);
		/// <summary>
		/// Passes an Action the grid may invoke to force an update while validating the item for
		/// the given change type.
		/// </summary>
		ValidateItemEventArgs RaiseValidateAndSave(object item, int sourceIndex, object? context, DataChangeType dataChangeType, Action onForceUpdate);
		string[] GetOutlookLocalizedGroupIntervals();
		void ScrollToRow(int rowHandle);
		void OnListChanged(System.ComponentModel.ListChangedEventArgs e);
		void OnDataColumnsChanged();
		/// <summary>
		/// Nested inside IDataGrid, so callers refer to it as IDataGrid.IColumn.
		/// </summary>
		public interface IColumn {
			int SortIndex { get; }
			string FieldName { get; }
			/// <summary>
			/// DataSortOrder.None marks a column that is not sorted.
			/// </summary>
			DataSortOrder SortOrder { get; }
			DataSortMode SortMode { get; }
			DataGroupInterval GroupInterval { get; }
			bool IsGrouped { get; }
			DataFilterMode FilterMode { get; }
			bool IsUnbound { get; }
			UnboundDataType UnboundType { get; }
			string? UnboundExpression { get; }
		}
		public interface IGroupSummary {
			string FieldName { get; }
			string? DisplayFormat { get; }
			/// <summary>
			/// DataSummaryType values don't follow declaration order: None is 6 and Custom is 5.
			/// </summary>
			DataSummaryType Type { get; }
			bool IgnoreNullValues { get; }
		}
		/// <summary>
		/// Unlike IGroupSummary, this has no DisplayFormat.
		/// </summary>
		public interface ITotalSummary {
			string FieldName { get; }
			DataSummaryType Type { get; }
			bool IgnoreNullValues { get; }
		}
	}
}
