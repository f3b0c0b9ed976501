/*
 * Declares tab view enums for collection change actions, header placement and length unit types.
 * Also declares the public header-tapped delegate and an internal collection-changed delegate.
 */
using Microsoft.Maui;

namespace DevExpress.Maui.Controls {
    public enum NotifyTabItemCollectionChangedAction {
        Add,Remove,Replace,Reset 
    }
    public delegate void ItemHeaderTappedEventHandler(object sender, ItemHeaderTappedEventArgs e);
    public enum ItemHeaderPlacement : byte { Center, Edge }
    public enum TabHeaderUnitType { Absolute, Auto }
    public enum TabItemLengthUnitType {
        Absolute,Star,Auto
    }
}

namespace DevExpress.Maui.Controls.Internal {
    internal delegate void NotifyTabItemCollectionChangedEventHandler(object sender, NotifyTabItemCollectionChangedEventArgs e);
}
