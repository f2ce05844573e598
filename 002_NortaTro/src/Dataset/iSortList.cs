/*
 * Defines a table's object list: add and remove, predicate search returning one object or a new
 * list, count, binary write, and a settable sort expression.
 */
using System;
using System.Collections;
using System.IO;

namespace Dataset
{
    /// <summary>
    /// Сортированный список объектов таблицы
    /// </summary>
    public interface iSortList : IEnumerable
    {
        void Add(BObject obj);
        BObject Find(Predicate<BObject> pr);
        iSortList FindAll(Predicate<BObject> pr);
        void WriteAll(BinaryWriter bw);
        int GetCount();
        string TableName();
        void Remove(BObject obj);
        void SetSortComparer(string Expression);
    }
}
