// Stand-in for the diagram control library's controls: a button and a diagram that draws the
// shapes and connections of its graph source on a canvas and lays them out as a tip-over tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Diagrams.Core;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }

    public class RadDiagram : Canvas
    {
        /// <summary>
        /// Horizontal space between shapes side by side.
        /// </summary>
        private const double Spacing = 20;
        private object graphSource;

        public bool RouteConnections { get; set; }
        public RoutingService RoutingService { get; } = new RoutingService();
        public List<IShape> Shapes { get; } = new List<IShape>();
        public List<IConnection> Connections { get; } = new List<IConnection>();

        /// <summary>
        /// Builds one shape per node, in the order the nodes were added, placed in rows of three,
        /// and one connection per link, from its source's shape to its target's.
        /// </summary>
        public object GraphSource
        {
            get { return graphSource; }
            set
            {
                graphSource = value;
                Children.Clear();
                Shapes.Clear();
                Connections.Clear();
                var source = (IGraphSource) value;
                var shapes = new Dictionary<object, RadDiagramShape>();
                foreach (object item in source.Items)
                {
                    var position = new Point(shapes.Count % 3 * (RadDiagramShape.Size.Width + Spacing),
                        shapes.Count / 3 * (RadDiagramShape.Size.Height + Spacing));
                    var shape = new RadDiagramShape(this, item, position);
                    shapes.Add(item, shape);
                    Shapes.Add(shape);
                    Children.Add(shape);
                }

                foreach (ILink link in source.Links)
                {
                    var connection = new RadDiagramConnection(this, shapes[link.Source], shapes[link.Target], link);
                    Connections.Add(connection);
                    Children.Insert(0, connection);
                    connection.Update(false);
                }
            }
        }

        /// <summary>
        /// Tip-over tree: each root at the top, its children in a row VerticalDistance below it,
        /// every deeper child stacked underneath its parent.
        /// </summary>
        public void Layout(LayoutType type, TreeLayoutSettings settings)
        {
            double left = 0;
            foreach (RadDiagramShape root in settings.Roots)
            {
                double right = left;
                foreach (RadDiagramShape child in ChildrenOf(root))
                    right = Stack(child, right, RadDiagramShape.Size.Height + settings.VerticalDistance, settings).Right + Spacing;
                root.Position = new Point(Math.Max(left, (left + right - Spacing - RadDiagramShape.Size.Width) / 2), 0);
                left = Math.Max(right, root.Position.X + RadDiagramShape.Size.Width + Spacing);
            }
        }

        /// <summary>
        /// Places the shape at left, top and its children underneath it, UnderneathHorizontalOffset
        /// to the right, the first UnderneathVerticalTopOffset below its bottom and each next one
        /// UnderneathVerticalSeparation below the one before; returns the bounds of them all.
        /// </summary>
        private Rect Stack(RadDiagramShape shape, double left, double top, TreeLayoutSettings settings)
        {
            shape.Position = new Point(left, top);
            var bounds = new Rect(shape.Position, RadDiagramShape.Size);
            double next = bounds.Bottom + settings.UnderneathVerticalTopOffset;
            foreach (RadDiagramShape child in ChildrenOf(shape))
            {
                Rect childBounds = Stack(child, left + settings.UnderneathHorizontalOffset, next, settings);
                bounds.Union(childBounds);
                next = childBounds.Bottom + settings.UnderneathVerticalSeparation;
            }

            return bounds;
        }

        private IEnumerable<RadDiagramShape> ChildrenOf(RadDiagramShape shape)
        {
            return Connections.Cast<RadDiagramConnection>().Where(c => c.Source == shape).Select(c => c.Target);
        }
    }
}
