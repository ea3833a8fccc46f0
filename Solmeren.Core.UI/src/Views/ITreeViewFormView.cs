using Solmeren.CommonClasses;
using Solmeren.Core.DictionaryFramework;
using Solmeren.Core.TreeFramework;
using System;

namespace Solmeren.Core.UI.Views
{
    /// <summary>
    /// Redeclares SelectEntity and DeleteEntity from IEntitiesFormView with the same signature, so
    /// an implementer may need explicit implementations to keep them apart.
    /// </summary>
    public interface ITreeViewFormView<T> : IEntitiesFormView<T> where T : XPDictionaryObject<T>, ITree<T, T>
    {
        /// <summary>
        /// Returns the entity to append under the given one.
        /// </summary>
        T ShowAppendForm(T entity);

        /// <summary>
        /// Zdarzenie wywoływane podczas tworzenia nowej pozycji
        /// </summary>
        event EventHandler<EventArgs<T>> AppendEntity;

        /// <summary>
        /// Zdarzenie wywoływane podczas edycji pozycji
        /// </summary>
        event EventHandler<EventArgs<T>> SelectEntity;

        /// <summary>
        /// Zdarzenie wywoływane podczas usuwania pozycji
        /// </summary>
        event EventHandler<EventArgs<T>> DeleteEntity;
    }
}
