/*
 * Extends a non-generic observable list with bulk add, insert and remove operations. It adds a
 * Clearing event and separate Adding/Added and Removing/Removed events. The bulk events carry the
 * affected items together with their start index and count.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DevExpress.Maui.Core.Internal {
    public interface IDXObservableCollection : IList, INotifyCollectionChanged, INotifyPropertyChanged {
        event EventHandler Clearing;
        event DXEventHandler<IDXObservableCollectionChangedEventArgs> ItemsAdding;
        event DXEventHandler<IDXObservableCollectionChangedEventArgs> ItemsRemoving;
        event DXEventHandler<IDXObservableCollectionChangedEventArgs> ItemsAdded;
        event DXEventHandler<IDXObservableCollectionChangedEventArgs> ItemsRemoved;
        void AddRange(IEnumerable items);
        void InsertRange(int index, IEnumerable items);
        /// <summary>
        /// Removes by position and length rather than by item, unlike the IList Remove it inherits.
        /// </summary>
        void RemoveRange(int index, int count);
    }
    public interface IDXObservableCollectionChangedEventArgs {
        IEnumerable Items { get; }
        int Index { get;  }
        int Count { get; }
    }
}
