using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;


namespace System.Collections.Generic
{
    /// <summary>
    /// Extension methods placed in System.Collections.Generic so they are visible wherever that
    /// namespace is imported.
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Применяется для однонаправленных списков.
        /// </summary>
        public static IEnumerable<T> AsEnumerable<T>(this object o) where T : class
        {
            // Real collections are cast lazily; items that are not T make enumeration throw,
            // unlike the indexer path below, which skips them.
            if (o is IEnumerable)
                return ((IEnumerable) o).Cast<T>();

            // начинаем заполнять результирующую коллекцию объектами, извлекаемыми
            // из о, если она не является коллекцией
            var col = new List<T>();
            // ищем в типе объекта свойство, у которого есть хотя бы один индексированный параметр,
            // т.е. к объекту можно обращаться через [], если таковых нет - объект недоступен
            PropertyInfo property = null;
            // The first indexed property found is used; its index is assumed to take a single int.
            foreach (var p in o.GetType().GetProperties())
                if (p.GetIndexParameters().Length > 0)
                {
                    property = p;
                    break;
                }
            // With no indexer the result is an empty list, never null.
            if (property.IsNotNull())
            {
                var count = 0;
                try
                {
                    // Length is tried before Count, and a missing or failing property leaves the
                    // count at zero, which yields an empty result.
                    count = o.GetPropertyValue<int>("Length");
                }
// ReSharper disable EmptyGeneralCatchClause
                catch
                {
                }
                // ReSharper restore EmptyGeneralCatchClause
                try
                {
                    // Count is read only when Length gave zero, so an array-like object with
                    // Length 3 is read as three items.
                    if (count == 0) count = o.GetPropertyValue<int>("Count");
                }
// ReSharper disable EmptyGeneralCatchClause
                catch
                {
                }
                // ReSharper restore EmptyGeneralCatchClause
                for (var i = 0; i < count; i++)
                {
                    // Null items and items that are not T are dropped, so the result may be
                    // shorter than count.
                    var item = property.GetValue(o, new object[] {i});
                    if (item.IsNotNull())
                    {
                        var oitem = item as T;
                        if (oitem.IsNotNull())
                            col.Add(oitem);
                    }
                }
            }
            return col;
        }

        /// <summary> Возвращает первый элемент типа <c>T</c> или null, если такого нет.</summary>
        /// <param name="items"></param>
        public static T FirstOrDefault<T>(this IEnumerable items) where T : class
        {
            // OfType never returns null, so the null check is always true; an empty source gives
            // null through FirstOrDefault.
            var itemsT = items.OfType<T>();
            if (itemsT.IsNotNull())
                return itemsT.FirstOrDefault();
            return null;
        }

        ///<summary> Выполняет делегат action для всех элементов типа <c>T</c></summary>
        /// <param name="items"></param>
        /// <param name="action"></param>
        public static void Each<T>(this IEnumerable items, Action<T> action)
        {
            // Items of other types are silently skipped; action runs in source order.
            var itemsT = items.OfType<T>();
            if (itemsT.IsNotNull())
                Each(itemsT, action);
        }

        ///<summary> Выполняет делегат action для всех элементов типа <c>T</c></summary>
        /// <summary>
        /// The item after the given one, or default when it is the last one or not in the list.
        /// </summary>
        public static T NextOf<T>(this IList<T> list, T item)
        {
            int index = list.IndexOf(item);
            return index >= 0 && index + 1 < list.Count ? list[index + 1] : default(T);
        }

        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            // Eager: action runs at once for every item, unlike the lazy LINQ operators.
            foreach (var itemT in items)
                action(itemT);
        }
        /// <summary> Соединить элементы нескольких коллекций в единую коллекцию </summary>
        /// <typeparam name="TSource">Тип-источник - элемент коллекции - источника</typeparam>
        /// <typeparam name="TResult">Результирующий тип</typeparam>
        /// <param name="source">Коллекция - источник</param>
        /// <param name="selector">transform delegate</param>
        /// <returns>Возвращает IEnumerable TResult</returns>
        public static IEnumerable<TResult> MergeResults<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, IEnumerable<TResult>> selector)
        {
            // Lazy: selector runs per item only as the result is enumerated.
            foreach (var item in source)
                foreach (var result in selector(item))
                    yield return result;
        }

        /// <summary>
        /// Возвращает комбинации, содержащие по одному элементу из каждой коллекции,
        /// в которых позиции элементов в их коллекциях строго возрастают.
        /// </summary>
        /// <typeparam name="T">Тип элементов этих коллекций</typeparam>
        /// <param name="sequences">Набор коллекций.</param>
        /// <returns> возвращает представление содержащее финальный результаты. </returns>
        public static IEnumerable<IEnumerable<T>> Combinations<T>(this IEnumerable<IEnumerable<T>> sequences)
        {
            // Each item is paired with its position inside its own collection.
            var seqs = from seq in sequences select seq.Select((item, idx) => new IndexedItem<T>(item, idx));
            // Seed is one empty combination, so zero collections give a single empty combination.
            IEnumerable<IEnumerable<IndexedItem<T>>> emptyProduct = new[] {Enumerable.Empty<IndexedItem<T>>()};
            // For collections [a,b], [x,y,z] the pairs are (a,y), (a,z), (b,z): each next index
            // must exceed the previous one (0<1, 0<2, 1<2). Except compares wrappers by reference,
            // so it removes nothing.
            var result = seqs.Aggregate(emptyProduct, (accumulator, sequence) =>
                                                             from accseq in accumulator
                                                             from item in sequence.Except(accseq)
                                                             where !accseq.Any() || item.Index > accseq.Last().Index
                                                             select accseq.Concat(new[] {item})
                                        ).ToArray();
            // ToArray above fixes the combinations once; this only unwraps the items.
            return from seq in result select from i in seq select i.Item;
        }

        /// <summary> Класс , в который можно "завернуть" элемент коллекции. </summary>
        private class IndexedItem<T>
        {
            public T Item { get; private set; }
            /// <summary>
            /// Index is the position within the source collection.
            /// </summary>
            public int Index { get; set; }

            public IndexedItem(T item, int index)
            {
                Item = item;
                Index = index;
            }
        }
        
    }
}
