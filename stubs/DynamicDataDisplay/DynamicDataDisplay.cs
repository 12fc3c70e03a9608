// Stand-in for the DynamicDataDisplay chart library, which no package registry here serves: only the
// members that src/ calls. It draws each graph as one line; no axes, legend or zoom.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;

[assembly: XmlnsDefinition("http://research.microsoft.com/DynamicDataDisplay/1.0", "Microsoft.Research.DynamicDataDisplay")]

namespace Microsoft.Research.DynamicDataDisplay {

    public class ChartPlotter : FrameworkElement {

        private readonly List<TableDataSource> graphs = new List<TableDataSource>();

        public void AddLineGraph(TableDataSource dataSource, string description) {
            graphs.Add(dataSource);
            dataSource.DataChanged += (sender, e) => InvalidateVisual();
            InvalidateVisual();
        }

        // Points are read here, after the table's changes are done, and scaled from their range to this size.
        protected override void OnRender(DrawingContext drawingContext) {
            foreach (TableDataSource graph in graphs) {
                Point[] points = graph.GetPoints().ToArray();
                if (points.Length < 2) continue;
                double minX = points.Min(p => p.X), minY = points.Min(p => p.Y);
                double width = Math.Max(points.Max(p => p.X) - minX, double.Epsilon);
                double height = Math.Max(points.Max(p => p.Y) - minY, double.Epsilon);
                Point Scale(Point p) => new Point((p.X - minX) / width * ActualWidth, (1 - (p.Y - minY) / height) * ActualHeight);

                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open()) {
                    context.BeginFigure(Scale(points[0]), false, false);
                    context.PolyLineTo(points.Skip(1).Select(Scale).ToList(), true, false);
                }
                drawingContext.DrawGeometry(null, new Pen(Brushes.Blue, 1), geometry);
            }
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.DataSources {

    public class TableDataSource {

        private readonly DataTable table;
        private Func<DataRow, double> xMapping, yMapping;

        public event EventHandler DataChanged;

        public TableDataSource(DataTable table) {
            this.table = table;
            table.RowChanged += (sender, e) => OnDataChanged();
            table.RowDeleted += (sender, e) => OnDataChanged();
        }

        public void SetXMapping(Func<DataRow, double> mapping) {
            xMapping = mapping;
            OnDataChanged();
        }

        public void SetYMapping(Func<DataRow, double> mapping) {
            yMapping = mapping;
            OnDataChanged();
        }

        // The table's current rows: a row marked Deleted waits for AcceptChanges and has no values.
        public IEnumerable<Point> GetPoints() {
            return table.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted)
                .Select(row => new Point(xMapping(row), yMapping(row)));
        }

        private void OnDataChanged() {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
