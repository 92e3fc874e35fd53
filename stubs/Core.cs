// Stand-in for the diagram control library's core: the shape, connector and connection
// interfaces, the tree layout settings and the org-tree router.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Telerik.Windows.Diagrams.Core
{
    public interface IShape
    {
        ObservableCollection<IConnector> Connectors { get; }
        IEnumerable<IConnection> IncomingLinks { get; }
    }

    public interface IConnector
    {
        string Name { get; }
    }

    public interface IConnection
    {
        /// <summary>
        /// Recomputes the connection's points from where its shapes and connectors are now.
        /// </summary>
        void Update(bool isManipulating);
    }

    public enum LayoutType
    {
        Tree
    }

    public enum TreeLayoutType
    {
        RadialTree,
        TipOverTree
    }

    public class TreeLayoutSettings
    {
        public TreeLayoutType TreeLayoutType { get; set; }
        public double VerticalDistance { get; set; }
        public double UnderneathHorizontalOffset { get; set; }
        public double UnderneathVerticalTopOffset { get; set; }
        public double UnderneathVerticalSeparation { get; set; }
        public List<IShape> Roots { get; } = new List<IShape>();
    }

    public class RoutingService
    {
        public OrgTreeRouter Router { get; set; }
    }

    public class OrgTreeRouter
    {
        public TreeLayoutType TreeLayoutType { get; set; }
        public double ConnectionOuterSpacing { get; set; }

        /// <summary>
        /// Points from start to end. A tip-over tree routes at right angles: to an end on the
        /// target's left side (a shape stacked underneath) straight down, then across; to any
        /// other end down ConnectionOuterSpacing, across to above the end, then down.
        /// </summary>
        internal Point[] Route(Point start, Point end, double targetLeft)
        {
            if (TreeLayoutType != TreeLayoutType.TipOverTree)
                return new[] {start, end};
            if (end.X <= targetLeft)
                return new[] {start, new Point(start.X, end.Y), end};
            double y = start.Y + ConnectionOuterSpacing;
            return new[] {start, new Point(start.X, y), new Point(end.X, y), end};
        }
    }

    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }
    }
}
