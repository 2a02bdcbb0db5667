/*
 * Provides the shared base class for the typed tables and the DBNull-aware reader that the row
 * properties use. Each table is built from name and type pairs, and every new row is created as
 * TRow through reflection.
 */
using System;
using System.Data;
using System.Reflection;

namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>
    /// Base of the typed tables: typed rows and indexer; GetRowType makes Select return typed row arrays.
    /// </summary>
    public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        /// <summary>
        /// columns alternates names and types, so ("A", typeof(string)) gives one string column.
        /// With an odd count, columns[i + 1] throws IndexOutOfRangeException, and an element of the
        /// wrong type throws InvalidCastException.
        /// </summary>
        protected TypedTable(string sTableName, params object[] columns)
        {
            TableName = sTableName;
            for (int i = 0; i < columns.Length; i += 2)
            {
                Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }
        }

        public TRow this[int index]
        {
            // The cast holds because NewRowFromBuilder creates every row of this table as a TRow.
            get { return (TRow)Rows[index]; }
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // The row classes have internal constructors, so NonPublic binding is required. The
            // builder goes to their one-argument constructor.
            return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { builder }, null);
        }
    }

    internal static class RowValue
    {
        internal static T Get<T>(DataRow row, string sColumn)
        {
            object value = row[sColumn];
            // DBNull becomes default(T): 0 for decimal, DateTime.MinValue for DateTime and null
            // for string. Any other value is unboxed directly, so T must match the stored type
            // exactly.
            return value == DBNull.Value ? default(T) : (T)value;
        }
    }
}
