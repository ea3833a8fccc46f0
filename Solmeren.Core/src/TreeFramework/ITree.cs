/*
 * Read-only tree node contract exposing name, parent, children and a tag, plus ordering against
 * other nodes.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.Core.TreeFramework
{
    public interface ITree<T, V> : IComparable<ITree<T, V>> where T : class where V : class
    {
        string Name { get; }
        T GetParent { get; }
        IEnumerable<T> GetChildren { get; }
        V Tag { get; }
    }
}
