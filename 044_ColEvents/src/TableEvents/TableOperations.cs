using System.Data;
using System.Text.RegularExpressions;
using Exceptions.generic;
using Translator;

namespace TableEvents
{
    /// <summary>
    /// Operaciones sobre DataTable que usan las actividades de tablas (posiciones ya en base 0).
    /// </summary>
    public static class TableOperations
    {
        private static DataColumn Col(DataTable table, string name)
        {
            return table.Columns[name] ?? throw new TableEventsException($"{Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator")} {name}");
        }

        private static Type ColType(string columnType) => columnType switch
        {
            "Integer" => typeof(int),
            "Decimal" => typeof(double),
            "Datetime" => typeof(DateTime),
            _ => typeof(string)
        };

        public static DataTable AddColumn(this DataTable table, string name, int position, string columnType)
        {
            var column = table.Columns.Add(name, ColType(columnType));
            if (position >= 0 && position < table.Columns.Count) column.SetOrdinal(position);
            return table;
        }

        public static DataTable RemoveColumn(this DataTable table, string name)
        {
            table.Columns.Remove(Col(table, name));
            return table;
        }

        public static DataTable RemoveColumn(this DataTable table, int position)
        {
            table.Columns.RemoveAt(position);
            return table;
        }

        public static DataTable MoveColumn(this DataTable table, int from, int to) => table.MoveColumn(table.Columns[from].ColumnName, to);

        public static DataTable MoveColumn(this DataTable table, string from, int to)
        {
            Col(table, from).SetOrdinal(to);
            return table;
        }

        public static DataTable ChangeHeaderName(this DataTable table, int column, string newName) => table.ChangeHeaderName(table.Columns[column].ColumnName, newName);

        public static DataTable ChangeHeaderName(this DataTable table, string column, string newName)
        {
            Col(table, column).ColumnName = newName;
            return table;
        }

        public static DataTable SwapColumns(this DataTable table, string first, string second) => table.SwapColumns(Col(table, first).Ordinal, Col(table, second).Ordinal);

        public static DataTable SwapColumns(this DataTable table, string first, int second) => table.SwapColumns(Col(table, first).Ordinal, second);

        public static DataTable SwapColumns(this DataTable table, int first, string second) => table.SwapColumns(first, Col(table, second).Ordinal);

        public static DataTable SwapColumns(this DataTable table, int first, int second)
        {
            DataColumn a = table.Columns[first], b = table.Columns[second];
            a.SetOrdinal(second);
            b.SetOrdinal(first);
            return table;
        }

        public static DataTable SelectCols(this DataTable table, List<string> names)
        {
            names.ForEach(n => Col(table, n));
            return table.DefaultView.ToTable(false, names.ToArray());
        }

        public static DataTable SelectCols(this DataTable table, List<int> positions) => table.SelectCols(positions.Select(p => table.Columns[p].ColumnName).ToList());

        public static DataTable SplitCols(this DataTable table, string column, string separator, bool keepOriginal) => Split(table, Col(table, column), v => v.Split(separator), keepOriginal);

        public static DataTable SplitCols(this DataTable table, int column, string separator, bool keepOriginal) => Split(table, table.Columns[column], v => v.Split(separator), keepOriginal);

        public static DataTable SplitCols(this DataTable table, string column, int separatorPosition, bool keepOriginal) => Split(table, Col(table, column), v => SplitAt(v, separatorPosition), keepOriginal);

        public static DataTable SplitCols(this DataTable table, int column, int separatorPosition, bool keepOriginal) => Split(table, table.Columns[column], v => SplitAt(v, separatorPosition), keepOriginal);

        private static string[] SplitAt(string value, int position)
        {
            position = Math.Clamp(position, 0, value.Length);
            return new[] { value[..position], value[position..] };
        }

        private static DataTable Split(DataTable table, DataColumn column, Func<string, string[]> split, bool keepOriginal)
        {
            var parts = table.Rows.Cast<DataRow>().Select(r => split(r[column].ToString())).ToList();
            int count = parts.Count == 0 ? 0 : parts.Max(p => p.Length);
            for (int i = 0; i < count; i++)
            {
                var newColumn = table.Columns.Add($"{column.ColumnName}_{i + 1}", typeof(string));
                newColumn.SetOrdinal(column.Ordinal + i + 1);
                for (int r = 0; r < parts.Count; r++)
                    table.Rows[r][newColumn] = i < parts[r].Length ? parts[r][i] : "";
            }
            if (!keepOriginal) table.Columns.Remove(column);
            return table;
        }

        public static DataTable JoinCols(this DataTable table, List<int> columns, string separator, string newColumnName, bool keepOriginal) =>
            table.JoinCols(columns.Select(c => table.Columns[c].ColumnName).ToList(), separator, newColumnName, keepOriginal);

        public static DataTable JoinCols(this DataTable table, List<string> columns, string separator, string newColumnName, bool keepOriginal)
        {
            var joined = columns.Select(c => Col(table, c)).ToList();
            var newColumn = table.Columns.Add(newColumnName, typeof(string));
            newColumn.SetOrdinal(joined[0].Ordinal);
            foreach (DataRow row in table.Rows)
                row[newColumn] = string.Join(separator, joined.Select(c => row[c].ToString()));
            if (!keepOriginal) joined.ForEach(c => table.Columns.Remove(c));
            return table;
        }

        public static DataTable CompareCols(this DataTable table, string column1, string column2, string op, string resultColumn,
            string resultTrue, string resultFalse, string resultTrueCustom, string resultFalseCustom)
        {
            DataColumn first = Col(table, column1), second = Col(table, column2);
            var result = table.Columns[resultColumn] ?? table.Columns.Add(resultColumn, typeof(string));
            foreach (DataRow row in table.Rows)
            {
                string a = row[first].ToString(), b = row[second].ToString();
                int cmp = double.TryParse(a, out var x) && double.TryParse(b, out var y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);
                bool outcome = op switch
                {
                    "==" => cmp == 0,
                    "<>" => cmp != 0,
                    "<" => cmp < 0,
                    "<=" => cmp <= 0,
                    ">" => cmp > 0,
                    ">=" => cmp >= 0,
                    "Like" => Regex.IsMatch(a, "^" + Regex.Escape(b).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase),
                    _ => throw new TableEventsException($"{Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator")} {op}")
                };
                string choice = outcome ? resultTrue : resultFalse;
                row[result] = string.IsNullOrEmpty(choice) ? (outcome ? resultTrueCustom : resultFalseCustom) : row[Col(table, choice)].ToString();
            }
            return table;
        }

        public static DataTable AddRow(this DataTable table, List<string> values)
        {
            table.Rows.Add(values.Cast<object>().ToArray());
            return table;
        }

        public static DataTable RemoveRow(this DataTable table, int start, int end)
        {
            if (end < start) end = start;
            for (int i = end; i >= start; i--)
                table.Rows.RemoveAt(i);
            return table;
        }

        public static object GetCellValue(this DataTable table, string column, int row) => table.Rows[row][Col(table, column)];

        public static object GetCellValue(this DataTable table, int column, int row) => table.Rows[row][column];

        public static void EditCellValue(this DataTable table, string column, int row, string value) => table.Rows[row][Col(table, column)] = value;

        public static void EditCellValue(this DataTable table, int column, int row, string value) => table.Rows[row][column] = value;

        public static List<string> GetColumnNames(this DataTable table) => table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();

        public static int GetNumberOfCols(this DataTable table) => table.Columns.Count;

        public static int GetNumberOfRows(this DataTable table) => table.Rows.Count;

        public static DataTable ConcatTables(this DataTable table, DataTable other, bool preserveChanges, string newTableName)
        {
            var result = table.Copy();
            result.Merge(other, preserveChanges, MissingSchemaAction.Add);
            result.TableName = newTableName;
            return result;
        }

        public static DataTable JoinTables(this DataTable table, DataTable other, string keyColumn1, string keyColumn2, string newTableName)
        {
            DataColumn key1 = Col(table, keyColumn1), key2 = Col(other, keyColumn2);
            var result = table.Clone();
            result.TableName = newTableName;
            var otherColumns = other.Columns.Cast<DataColumn>().Where(c => c != key2).ToList();
            foreach (var c in otherColumns)
                result.Columns.Add(result.Columns.Contains(c.ColumnName) ? c.ColumnName + "_2" : c.ColumnName, c.DataType);
            foreach (DataRow row1 in table.Rows)
                foreach (DataRow row2 in other.Rows)
                    if (row1[key1].ToString() == row2[key2].ToString())
                        result.Rows.Add(row1.ItemArray.Concat(otherColumns.Select(c => row2[c])).ToArray());
            return result;
        }
    }
}
