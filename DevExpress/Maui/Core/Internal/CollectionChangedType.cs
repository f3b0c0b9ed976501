using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;

#nullable enable
namespace DevExpress.Maui.Core.Internal {
    /// <summary>
    /// Holds the run of layout elements currently on screen, in display order, with the
    /// items-source index of the first one.
    /// </summary>
    internal class VisibleElementCollection {
        public IEnumerable<LayoutElement> Items => List;
        public int Count => List.Count;
        public int Capacity => List.Capacity;
        /// <summary>
        /// Stays int.MaxValue while the collection is empty, so the Math.Min in the add methods
        /// takes the first element's Index unchanged.
        /// </summary>
        public int IndexInItemsSource { get; private set; } = int.MaxValue;
        public LayoutElement? this[int index] {
            get {
                // Returns null on an empty collection instead of throwing; a non-empty collection
                // still throws for an index outside 0..Count-1.
                if(Count <= 0)
                    return null;
                return List[index];
            }
        }
        public LayoutElement? First {
            get {
                if(Count <= 0)
                    return null;
                return List[0];
            }
        }
        public LayoutElement? Last {
            get {
                if(Count <= 0)
                    return null;
                return List[Count - 1];
            }
        }
        List<LayoutElement> List { get; }
        public VisibleElementCollection(int capacity) {
            List = new List<LayoutElement>(capacity);
        }
        /// <summary>
        /// Maps a position in this collection to an items-source index, e.g. IndexInItemsSource 40
        /// and i 3 give 43; this only holds while the elements carry consecutive indices.
        /// </summary>
        public int GetIndexInItemsSource(int i) {
            return IndexInItemsSource + i;
        }
        /// <summary>
        /// Callers prepend the element just before the current first one, so its Index is the new
        /// minimum.
        /// </summary>
        public void AddToStart(LayoutElement element) {
            List.Insert(0, element);
            IndexInItemsSource = Math.Min(IndexInItemsSource, element.Index);
        }
        /// <summary>
        /// Appending never lowers the minimum unless the collection was empty, where int.MaxValue
        /// gives way to the element's Index.
        /// </summary>
        public void AddToEnd(LayoutElement element) {
            List.Add(element);
            IndexInItemsSource = Math.Min(IndexInItemsSource, element.Index);
        }
        /// <summary>
        /// Trims one element from either end as the view scrolls; the collection must not be empty.
        /// </summary>
        public void RemoveElement(bool fromStart) {
            if(fromStart)
                RemoveFirst();
            else
                RemoveLast();
        }
        /// <summary>
        /// Removing the last element keeps the start index unless the collection becomes empty,
        /// where it returns to the int.MaxValue sentinel.
        /// </summary>
        void RemoveLast() {
            List.RemoveAt(Count - 1);
            if(List.Count == 0) {
                IndexInItemsSource = int.MaxValue;
            }
        }
        /// <summary>
        /// After dropping the head, the new first element's Index becomes the start index, or the
        /// sentinel if nothing is left.
        /// </summary>
        void RemoveFirst() {
            List.RemoveAt(0);
            IndexInItemsSource = List.Count == 0 ? int.MaxValue : First!.Index;
        }
    }
}
namespace DevExpress.Maui.Core {
    /// <summary>
    /// Specifies the angle style at the corners of the shape.
    /// </summary>
    public enum CornerMode {
        /// <summary>
        /// The corners are rounded.
        /// </summary>
        Round,
        /// <summary>
        /// The corners are cut diagonally at a 45 degree angle.
        /// </summary>
        Cut
    }
    /// <summary>
    /// Lists available button styles.
    /// </summary>
    public enum DXButtonType {
        /// <summary>
        /// Indicates that the button is an accent button.
        /// </summary>
       Accent,
        /// <summary>
        /// Indicates that the button is a filled button.
        /// </summary>
        Filled,
        /// <summary>
        /// Indicates that the button is an outlined button.
        /// </summary>
        Outlined,
        /// <summary>
        /// Indicates that the button is a text button.
        /// </summary>
        Text,
        /// <summary>
        /// Not supported.
        /// </summary>
        ToolButton,
    }
    /// <summary>
    /// Lists positions that can be used do display a requested item (row or editor) in view.
    /// </summary>
    public enum DXScrollToPosition {
        /// <summary>
        /// The item (row or editor) is displayed within the view. Blank space may occur (for example, when the item is the first with the collection and the view's height is less than the item's height).
        /// </summary>
        MakeVisible,
        /// <summary>
        /// The item is displayed from the vertical top of the view.
        /// </summary>
        Start,
        /// <summary>
        /// The item is displayed from the vertical bottom of the view.
        /// </summary>
        End
    }
    /// <summary>
    /// Lists recognized data modification operations. Accessed when processing the <see cref="DataGrid.ValidateAndSaveRow"/> and <see cref="DataGrid.ValidateAndDeleteRow"/> events.
    /// </summary>
    public enum DataChangeType {
        /// <summary>
        /// A new data record is added.
        /// </summary>
        Add,
        /// <summary>
        /// An existing data record is modified.
        /// </summary>
        Edit,
        /// <summary>
        /// An existing data record is removed.
        /// </summary>
        Delete
    }
    /// <summary>
    /// Value 2 is not defined, so a cast of 2 yields an unnamed value.
    /// </summary>
    public enum DataFilterCondition {
        Contains = 0,
        StartsWith = 1,
        Default = 3,
        Equals = 4,
    }
    public enum DataFilterMode {
        Value,
        DisplayText,
    }
    public enum DataGroupInterval {
        Default,
        Value,
        /// <summary>
        /// Specifies whether data should be grouped by day of month and month of year. For example, for values April 1, April 2, March 1, the group interval is March 1, April 1, April 2.
        /// </summary>
        Date,
        /// <summary>
        /// Specifies whether data should be grouped by month of year.
        /// </summary>
        DateMonth,
        /// <summary>
        /// Specifies whether data should be grouped by day of month, month of year, and year.
        /// </summary>
        DateYear,
        /// <summary>
        /// The equivalent of the Date option.
        /// </summary>
        DateRange,
        /// <summary>
        /// Specifies whether data should be grouped by the first letter of the property value.
        /// </summary>
        Alphabetical,
        /// <summary>
        /// Groups data based on text.
        /// </summary>
        DisplayText,
    }
    public enum DataSortMode {
        Default,
        Value,
        DisplayText,
        Custom,
    }
    /// <summary>
    /// Lists constants that specify whether data in a grid control column is not sorted, is sorted in ascending (A-Z) or descending (Z-A) order.
    /// </summary>
    public enum DataSortOrder {
        None,
        Ascending,
        Descending
    }
    /// <summary>
    /// Lists constants that specify when the <see cref="DataColumn.CalculateCustomSummary">CalculateCustomSummary</see> event for the corresponding column is raised.
    /// </summary>
    public enum DataSummaryProcess {
        Start,
        Calculate,
        Finalize,
    }
    public enum DataSummaryType {
        /// <summary>
        /// None is numbered 6 so that Sum through Custom keep the values 0 to 5.
        /// </summary>
        None = 6,
        /// <summary>
        /// Specifies that all values in the column are summed up.
        /// </summary>
        Sum = 0,
        /// <summary>
        /// Specifies that the minimum value in the column is returned.
        /// </summary>
        Min = 1,
        /// <summary>
        /// Specifies that the maximum value in the column is returned.
        /// </summary>
        Max = 2,
        /// <summary>
        /// Specifies that the total number of all values in this column should be computed.
        /// </summary>
        Count = 3,
        /// <summary>
        /// Specifies that the average of all values in this column should be computed.
        /// </summary>
        Average = 4,
        Custom = 5,
    }
    public enum DetailFormType {
        View,
        Edit,
        New
    }
    /// <summary>
    /// Specifies the dock position of an object or item.
    /// </summary>
    public enum Dock {
        /// <summary>
        /// The object is docked to the left.
        /// </summary>
        Left,
        /// <summary>
        /// The object is docked to the top.
        /// </summary>
        Top,
        /// <summary>
        /// The object is docked to the right.
        /// </summary>
        Right,
        /// <summary>
        /// The object is docked to the bottom.
        /// </summary>
        Bottom
    }
    /// <summary>
    /// Specifies the easing mode for the animation.
    /// </summary>

    public enum EasingMode {
        /// <summary>
        /// Starts the entire effect slowly.
        /// </summary>
        In,
        /// <summary>
        /// Slows down the effect toward its end.
        /// </summary>
        Out,
        /// <summary>
        /// Applies both the In and Out settings, making the effect slow both at its beginning and end.
        /// </summary>
        InOut,
    }
    public enum ExpandMode {
        None,
        FromStartToEnd,
        FromEndToStart,
        FromCenter
    }
    /// <summary>
    /// Lists sorting options applied to filter items.
    /// </summary>
    public enum FilterValuesSortMode {
        /// <summary>
        /// Specifies that items are not sorted, displayed in the alphabetical order.
        /// </summary>
        NoSort,
        /// <summary>
        /// Specifies that items are sorted alphabetically with the available ones coming first.
        /// </summary>
        AvailableFirst,
        /// <summary>
        /// Specifies that items are sorted by popularity with the available ones coming first.
        /// </summary>
        PopularFirst
    }
    /// <summary>
    /// Defines a container for visual elements available in detail edit forms.
    /// </summary>
    public interface IDetailEditFormPage : IDetailFormPage {
        void SetSaveButtonText(string text);
    }
    /// <summary>
    /// Defines a container for visual elements available in detail forms.
    /// </summary>
    public interface IDetailFormPage {
        void SetTitleLabelText(string text);
    }
    public enum IconVisibility {
        Never,
        Always,
        Auto,
    }
    /// <summary>
    /// Specifies how to determine and set panel size on keyboard availability.
    /// </summary>
    public enum KeyboardAreaSizeMode {
        /// <summary>
        /// Available height of the panel decreases on keyboard availability.
        /// </summary>
        SizeToContent,
        /// <summary>
        /// The panel takes the entire available height on keyboard availability.
        /// </summary>
        SizeToKeyboard
    }
    /// <summary>
    /// Lists items alignment modes.
    /// </summary>
    public enum LayoutItemAlignment {
        /// <summary>
        /// The distance between the items is the same as in the Center mode. Free space is put at the end of the container.
        /// </summary>
        Start,
        /// <summary>
        /// Items are placed at the center of the container in the main direction (Horizontal or Vertical). The minimum distance between items is the Spacing value specified in the layout’s options.
        /// </summary>
        Center,
        /// <summary>
        /// Items are evenly distributed in the container with half-size spaces on either end (in the main direction).
        /// </summary>
        SpaceAround,
        /// <summary>
        /// Free space is distributed between items evenly.
        /// </summary>
        SpaceBetween,
        /// <summary>
        /// Free space is distributed between items, including space before the first item and after the last item evenly.
        /// </summary>
        SpaceEvenly,
        /// <summary>
        /// Items are stretched to occupy all available free space within the container.
        /// </summary>
        Fill,
        /// <summary>
        /// Items are stretched to occupy all available free space within the container and their dimensions in the main direction are aligned.
        /// </summary>
        FillUniform
    }
    public enum LayoutItemWrap {
        NoWrap,
        Regular,
        Flex
    }
    internal enum NavigationDirection {
        Unknown,
        Backward,
        Forward
    }
    public enum PickerShowMode {
        Page,
        Popup,
        BottomSheet,
    }
    public enum Placement {
        Left,
        Top,
        Right,
        Bottom,
    }
    public enum RippleEffectPosition {
        /// <summary>
        /// Displays the ripple effect behind the view's content (e.g., text or image). A ligh press effect is applied (iOS only) for <see cref="ClickBehavior.Action" /> events.
        /// </summary>
        Background,
        /// <summary>
        /// Displays the ripple effect above the view's content (e.g., text or image).
        /// </summary>
        Foreground
    }
    public enum SlideViewCacheMode {
        None,
        OnFirstShow,
        All,
    }
    public enum ThemeColor {
        Primary,
        OnPrimary,
        PrimaryContainer,
        OnPrimaryContainer,
        PrimaryFixed,
        OnPrimaryFixed,
        PrimaryFixedDim,
        OnPrimaryFixedVariant,
        Secondary,
        OnSecondary,
        SecondaryContainer,
        OnSecondaryContainer,
        SecondaryFixed,
        OnSecondaryFixed,
        SecondaryFixedDim,
        OnSecondaryFixedVariant,
        Tertiary,
        OnTertiary,
        TertiaryContainer,
        OnTertiaryContainer,
        TertiaryFixed,
        OnTertiaryFixed,
        TertiaryFixedDim,
        OnTertiaryFixedVariant,
        Error,
        OnError,
        ErrorContainer,
        OnErrorContainer,
        Outline,
        Background,
        OnBackground,
        Surface,
        OnSurface,
        SurfaceVariant,
        OnSurfaceVariant,
        InverseSurface,
        InverseOnSurface,
        InversePrimary,
        Shadow,
        Scrim,
        SurfaceTint,
        OutlineVariant,
        SurfaceContainerHighest,
        SurfaceContainerHigh,
        SurfaceContainer,
        SurfaceContainerLow,
        SurfaceContainerLowest,
        SurfaceBright,
        SurfaceDim,
    }
    public enum ThemeSeedColor {
        /// <summary>
        /// Each value is a 24-bit RGB number, for example Blue = 22478 = 0x0057CE.
        /// </summary>
        Purple = 6641039,
        Red = 12195883,
        Green = 3500800,
        DarkCyan = 26494,
        TealGreen = 27728,
        DeepSeaBlue = 26000,
        DarkGreen = 27969,
        Violet = 10169755,
        Brown = 7756544,
        Blue = 22478,
    }
    public enum UnboundDataType {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
    internal delegate void UnsubscribeAction();
    /// <summary>
    /// Default shares 0 with Auto, so parsing or comparing either name gives the same value, and
    /// ToString may return either name.
    /// </summary>
    public enum VisibilityState
    {
        Auto = 0,
        [Obsolete("Use the Auto value instead. This member is obsoleted in v23.1 release and may stop working in upcoming releases.")]
        Default = 0,
        Always,
        Never,
    }
}
namespace DevExpress.Maui.Core.Internal {
    public enum ActionReferenceType {
        WeakReference,
        StrongReference
    }
    /// <summary>
    /// Each filter is one bit so that a permission set can combine several filters; All is the OR
    /// of every bit.
    /// </summary>
    [Flags]
    public enum AllowedAnyOfFilters {
        None = 0 << 0,
        AnyOf = 1 << 0,
        NoneOf = 1 << 1,
        All = AnyOf | NoneOf
    }
    [Flags]
    public enum AllowedBetweenFilters {
        None = 0 << 0,
        Between = 1 << 0,
        NotBetween = 1 << 1,
        All = Between | NotBetween
    }
    [Flags]
    public enum AllowedBinaryFilters {
        None = 0 << 0,
        Equals = 1 << 0,
        DoesNotEqual = 1 << 1,
        Greater = 1 << 2,
        GreaterOrEqual = 1 << 3,
        Less = 1 << 4,
        LessOrEqual = 1 << 5,
        Contains = 1 << 6,
        DoesNotContain = 1 << 7,
        BeginsWith = 1 << 8,
        EndsWith = 1 << 9,
        Like = 1 << 10,
        NotLike = 1 << 11,
        All = Equals | DoesNotEqual | Greater | GreaterOrEqual |
                                   Less | LessOrEqual | Contains | DoesNotContain | BeginsWith | EndsWith | Like | NotLike
    }
    [Flags]
    internal enum AllowedCustomDateFilters {
        None = 0 << 0,
        BetweenDates = 1 << 0,
        IsOnDates = 1 << 1,
        IsOnDate = 1 << 2,
        IsNotOnDate = 1 << 3,
        All = BetweenDates | IsOnDates | IsOnDate | IsNotOnDate
    }
    [Flags]
    public enum AllowedDataAnalysisFilters {
        None = 0 << 0,
        Top = 1 << 0,
        Bottom = 1 << 1,
        AboveAverage = 1 << 2,
        BelowAverage = 1 << 3,
        Unique = 1 << 4,
        Duplicate = 1 << 5,
        /// <summary>
        /// All is built with + here; this only equals the bitwise OR because every member is a
        /// distinct single bit.
        /// </summary>
        All = Top + Bottom + AboveAverage +
                                             BelowAverage + Unique + Duplicate
    }
    [Flags]
    public enum AllowedDateTimeFilters {
        None = 0 << 0,
        MultipleDateRanges = 1 << 0,
        SingleDateRange = 1 << 1,
        IsBeyondThisYear = 1 << 2,
        IsLaterThisYear = 1 << 3,
        IsLaterThisMonth = 1 << 4,
        IsNextWeek = 1 << 5,
        IsLaterThisWeek = 1 << 6,
        IsTomorrow = 1 << 7,
        IsToday = 1 << 8,
        IsYesterday = 1 << 9,
        IsEarlierThisWeek = 1 << 10,
        IsLastWeek = 1 << 11,
        IsEarlierThisMonth = 1 << 12,
        IsEarlierThisYear = 1 << 13,
        IsPriorThisYear = 1 << 14,
        /// <summary>
        /// Summing works only while each member stays a distinct power of two; a shared bit would
        /// carry into a higher flag.
        /// </summary>
        All = MultipleDateRanges + SingleDateRange +
                                             IsBeyondThisYear + IsLaterThisYear + IsLaterThisMonth +
                                             IsNextWeek + IsLaterThisWeek + IsTomorrow + IsToday + IsYesterday +
                                             IsEarlierThisWeek + IsLastWeek + IsEarlierThisMonth +
                                             IsEarlierThisYear + IsPriorThisYear
    }
    [Flags]
    public enum AllowedGroupFilters {
        None = 0 << 0,
        And = 1 << 0,
        Or = 1 << 1,
        NotAnd = 1 << 2,
        NotOr = 1 << 3,
        All = And | Or | NotAnd | NotOr
    }
    [Flags]
    public enum AllowedUnaryFilters {
        None = 0 << 0,
        IsNull = 1 << 0,
        IsNotNull = 1 << 1,
        IsNullOrEmpty = 1 << 2,
        IsNotNullOrEmpty = 1 << 3,
        All = IsNull | IsNotNull | IsNullOrEmpty | IsNotNullOrEmpty
    }
    /// <summary>
    /// Receives the owner, the old value and the new value of a bindable property.
    /// </summary>
    public delegate void BPChangeDelegate<TOwner, in T>(TOwner x, T ov, T nv);
    public delegate T BPCoerceDelegate<TOwner, T>(TOwner x, T v);
    public delegate bool BPValidateDelegate<TOwner>(TOwner x, object v);
    public delegate T BetweenOperatorMapper<T>(string propertyName, object beginValue, object endValue);
    public delegate T BinaryOperatorMapper<T>(string propertyName, object value, DevExpress.Data.Filtering.BinaryOperatorType operatorType);
    public enum ConditionRule {
        None,
        Equal,
        NotEqual,
        Between,
        NotBetween,
        Less,
        Greater,
        GreaterOrEqual,
        LessOrEqual,
        Expression
    }
    internal enum CountsIncludeMode {
        Exclude,
        Include
    }
    /// <summary>
    /// Contravariant in T, so a handler for a base argument type can be assigned where a derived
    /// one is expected.
    /// </summary>
    public delegate void DXEventHandler<in T>(object sender, T e);
    public enum DataCollectionChangedType {
        Add,
        Remove,
        Move,
        Reset,
        Replace,
        ItemChanged,
        StructureChanged
    }
    public enum DateTimeFunctionType {
        ThisYear = 0,
        ThisMonth = 1,
        LastWeek = 2,
        ThisWeek = 3,
        Yesterday = 4,
        Today = 5,
        Now = 6,
        Tomorrow = 7,
        DayAfterTomorrow = 8,
        NextWeek = 9,
        TwoWeeksAway = 10,
        NextMonth = 11,
        NextYear = 12,
        TwoMonthsAway = 13,
        TwoYearsAway = 14,
        LastMonth = 15,
        LastYear = 16,
        YearBeforeToday = 17,
    }
    internal enum EitherType {
        Default, Left, Right
    }
    public delegate T FallbackMapper<T>(DevExpress.Data.Filtering.CriteriaOperator filter);
    internal enum FilterValuesThrottleMode {
        Allow,
        Forbid
    }
    public delegate T FunctionOperatorMapper<T>(string propertyName, object[] values, DevExpress.Data.Filtering.FunctionOperatorType operatorType);
    public delegate T GroupOperatorMapper<T>(T[] operands);
    public interface IActionInvoker {
        object Target { get; }
        void ExecuteIfMatched(Type messageTargetType, object parameter);
        void ClearIfMatched(Delegate action, object recipient);
    }
    public interface IActionInvokerFactory {
        IActionInvoker CreateActionInvoker<TMessage>(object recipient, Action<TMessage> action);
    }
}
