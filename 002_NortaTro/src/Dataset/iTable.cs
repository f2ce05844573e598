/*
 * Describes one database table to the data layer. CQueryDesc carries it into reads, and
 * SortList.AddNew uses parentDataBase, GetRowType and CreateInstance to create rows.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Dataset
{
    /// <summary>
    /// Таблица базы данных
    /// </summary>
    public interface iTable
    {
        CDatabase parentDataBase { get; set; }
        B1Object GetById(int id);
        BObject CreateInstance();
        iSortList CreateSortList();
        string TableName();
        string TableName_select();
        string OwnerName();
        /// <summary>
        /// SortList.AddNew compares this with its item type to find the table that creates those
        /// rows.
        /// </summary>
        Type GetRowType();
        FieldDescription[] GetFieldsDescription();
        IEnumerable<FieldDescription> GetLangPropertyList();
        IEnumerable<FieldDescription> GetPrimaryKeysList();
        iSortList ReadSortList(BinaryReader br);
        void Save2(BObject bObject);
    }
}
