/*
 * Fills a one-column table with 500 doubles and plots them as a line graph, with each row's
 * position in the table as x and its value as y. A button handler deletes rows near the front of
 * the table.
 */
#pragma warning disable 1591

namespace WpfApplication3 {
    using System;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Microsoft.Research.DynamicDataDisplay;
    using Microsoft.Research.DynamicDataDisplay.DataSources;

    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window {

        private const string columnName = "Barney";
        private DataTable dataTable = null;

        public Window1() {
            InitializeComponent();

            dataTable = new DataTable();
            dataTable.BeginInit();
            dataTable.Columns.Add(columnName, typeof(double));

            // Row i holds sin(π/(i+1)): i=0 gives sin(π)≈0, i=1 gives sin(π/2)=1, and later rows
            // fall toward zero.
            for (int i = 0; i < 500; i++) dataTable.Rows.Add(new object[] { Math.Sin(Math.PI / (i + 1)) });

            dataTable.EndInit();

            TableDataSource tableDataSource = new TableDataSource(dataTable);
            tableDataSource.SetYMapping(row => row.Field<double>(columnName));
            // The x value is looked up as the row's current position in the table, not stored in
            // the row.
            tableDataSource.SetXMapping(row => dataTable.Rows.IndexOf(row));

            plotter.AddLineGraph(tableDataSource, columnName);
        }

        private void DeleteRowClicked(object sender, RoutedEventArgs e) {
            if (dataTable.Rows.Count > 0) dataTable.Rows[0].Delete();
            // AcceptChanges removes the deleted row from Rows, so every later row moves down one
            // position.
            dataTable.AcceptChanges();

            // Deleted rows stay in Rows until AcceptChanges, so both indexes refer to the same
            // shifted list. With 500 rows, one click removes the original rows 0, 2 and 3.
            if (dataTable.Rows.Count > 1) dataTable.Rows[1].Delete();
            if (dataTable.Rows.Count > 2) dataTable.Rows[2].Delete();
            dataTable.AcceptChanges();
        }
    }
}
