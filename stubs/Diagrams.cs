// Stand-in for the diagram control library's shapes, connectors and connections: plain WPF
// elements that RadDiagram places on its canvas.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Windows.Diagrams.Core;

namespace Telerik.Windows.Controls.Diagrams
{
    /// <summary>
    /// A box of fixed size with its item's text, and its visible connectors drawn as dots.
    /// </summary>
    public class RadDiagramShape : Canvas, IShape
    {
        internal static readonly Size Size = new Size(120, 30);
        private readonly RadDiagram diagram;

        internal RadDiagramShape(RadDiagram diagram, object item, Point position)
        {
            this.diagram = diagram;
            Position = position;
            Children.Add(new Border()
            {
                Width = Size.Width,
                Height = Size.Height,
                BorderBrush = Brushes.Black,
                BorderThickness = new Thickness(1),
                Background = Brushes.White,
                Child = new TextBlock()
                {
                    Text = item.ToString(),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                }
            });
            Connectors.CollectionChanged += delegate
            {
                Children.RemoveRange(1, Children.Count - 1);
                foreach (RadDiagramConnector connector in Connectors)
                {
                    connector.RenderTransform = new TranslateTransform(connector.Offset.X * Size.Width,
                        connector.Offset.Y * Size.Height);
                    Children.Add(connector);
                }
            };
        }

        public ObservableCollection<IConnector> Connectors { get; } = new ObservableCollection<IConnector>();

        public IEnumerable<IConnection> IncomingLinks
        {
            get { return diagram.Connections.Where(c => ((RadDiagramConnection) c).Target == this); }
        }

        /// <summary>
        /// Moving the shape updates its connections at once, but for those whose auto-update is
        /// suppressed.
        /// </summary>
        internal Point Position
        {
            get { return new Point(GetLeft(this), GetTop(this)); }
            set
            {
                SetLeft(this, value.X);
                SetTop(this, value.Y);
                foreach (RadDiagramConnection connection in diagram.Connections)
                {
                    if ((connection.Source == this || connection.Target == this) && !connection.IsAutoUpdateSuppressed)
                        connection.Update(false);
                }
            }
        }

        /// <summary>
        /// Where each connector sits: at Offset, a fraction of the size, moved by its Canvas.Left
        /// and Canvas.Top in pixels.
        /// </summary>
        internal IEnumerable<Point> ConnectorPoints(bool visibleOnly)
        {
            return Connectors.Cast<RadDiagramConnector>()
                .Where(c => !visibleOnly || c.Visibility == Visibility.Visible)
                .Select(c => Position + new Vector(c.Offset.X * Size.Width + OrZero(GetLeft(c)),
                    c.Offset.Y * Size.Height + OrZero(GetTop(c))));
        }

        private static double OrZero(double value)
        {
            return double.IsNaN(value) ? 0 : value;
        }
    }

    public class RadDiagramConnector : Border, IConnector
    {
        public RadDiagramConnector()
        {
            Width = Height = 8;
            Margin = new Thickness(-4);
            CornerRadius = new CornerRadius(4);
            Background = Brushes.SteelBlue;
        }

        public Point Offset { get; set; }
    }

    /// <summary>
    /// A line with its link's text, from a connector of its source shape to one of its target's.
    /// </summary>
    public class RadDiagramConnection : Canvas, IConnection
    {
        private readonly RadDiagram diagram;
        private readonly Polyline line = new Polyline() {Stroke = Brushes.Black};
        private readonly TextBlock label = new TextBlock();

        internal RadDiagramConnection(RadDiagram diagram, RadDiagramShape source, RadDiagramShape target, object link)
        {
            this.diagram = diagram;
            Source = source;
            Target = target;
            label.Text = link.ToString();
            Children.Add(line);
            Children.Add(label);
        }

        internal RadDiagramShape Source { get; }
        internal RadDiagramShape Target { get; }
        internal bool IsAutoUpdateSuppressed { get; private set; }

        public static void SetIsAutoUpdateSuppressed(RadDiagramConnection connection, bool value)
        {
            connection.IsAutoUpdateSuppressed = value;
        }

        /// <summary>
        /// Starts at the source's visible connector nearest the target and ends at the target's
        /// connector nearest that start; without connectors, at the bottom and top centres.
        /// </summary>
        public void Update(bool isManipulating)
        {
            Size size = RadDiagramShape.Size;
            Point start = Nearest(Source.ConnectorPoints(true), Target.Position + new Vector(size.Width / 2, size.Height / 2),
                Source.Position + new Vector(size.Width / 2, size.Height));
            Point end = Nearest(Target.ConnectorPoints(false), start, Target.Position + new Vector(size.Width / 2, 0));
            OrgTreeRouter router = diagram.RouteConnections ? diagram.RoutingService.Router : null;
            line.Points = new PointCollection(router != null ? router.Route(start, end, Target.Position.X) : new[] {start, end});
            SetLeft(label, (start.X + end.X) / 2);
            SetTop(label, (start.Y + end.Y) / 2);
        }

        private static Point Nearest(IEnumerable<Point> points, Point to, Point fallback)
        {
            return points.DefaultIfEmpty(fallback).OrderBy(p => (p - to).Length).First();
        }
    }
}
