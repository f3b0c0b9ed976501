/*
 * Declares the contract that maps data form item properties onto an editor. MapProperties and
 * MapProperty(name) trigger mapping. The generic form registers single mappings from a
 * BindableProperty to an editor setter, or ordered groups built with CreateMapping.
 */
using System;
using DevExpress.Maui.Editors;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.DataForm.Internal {
    internal interface IDataFormPropertyMapper {
        void MapProperties();
        bool MapProperty(string propertyName);
    }

    internal interface IMapping {
        bool ApplyIfNeeded();
        bool ApplyIfNeeded(string propertyName);
    }

    /// <summary>
    /// TEditor is covariant, so a mapper for a derived editor can stand in where a mapper for its
    /// base editor is expected.
    /// </summary>
    internal interface IDataFormPropertyMapper<out TEditor> : IDataFormPropertyMapper {
        void RegisterMapping<TPropertyType>(BindableProperty itemProperty, Action<TEditor, TPropertyType> editorSetter);
        void RegisterMultiMapping<TPropertyType>(params IMapping[] orderedMappings);
        IMapping CreateMapping<TPropertyType>(BindableProperty itemProperty, Action<TEditor, TPropertyType> editorSetter);
    }
}
