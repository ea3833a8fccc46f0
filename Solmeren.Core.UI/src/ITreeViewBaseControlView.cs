/*
 * View contract for a WinForms tree control over ITree nodes. The presenter sets the nodes, the
 * checkbox and plus/minus display, and the checked entities. It receives mouse, selection, check,
 * filter and drag-drop events back.
 */
using Solmeren.CommonClasses;
using Solmeren.Core.TreeFramework;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Solmeren.Core.UI
{
    public interface ITreeViewBaseControlView<T, V> where T : class, ITree<T, V> where V : class
    {
        bool CheckBoxes { set; }
        void CollapseAll();
        /// <summary>
        /// Checked entities are read and written as plain V values, while Entities takes the
        /// ITree&lt;T, V&gt; nodes themselves.
        /// </summary>
        IEnumerable<V> CheckedEntities { get; set; }
        List<ITree<T, V>> Entities { set;}
        void ExpandAll();
        bool ShowPlusMinus { set; }

        /// <summary>
        /// Zdarzenie wywoływane podczas kliknięcia pozycji
        /// </summary>
        event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseClick;

        /// <summary>
        /// Zdarzenie wywoływane podczas dwukliknięcia pozycji
        /// </summary>
        event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseDoubleClick;

        /// <summary>
        /// Zdarzenie wywoływane po dokonaniu wyboru
        /// </summary>
        event EventHandler<TreeViewEventArgs> AfterSelect;

        event TreeViewEventHandler AfterChecked;
        /// <summary>
        /// TreeViewCancelEventArgs lets a handler set Cancel to stop the check change.
        /// </summary>
        event EventHandler<TreeViewCancelEventArgs> BeforeCheck;

        event EventHandler<EventArgs<String>> AfterFilter;
        event EventHandler<DragEventArgs> TreeViewDragDrop;
    }
}
