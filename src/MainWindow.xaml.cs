/*
 * Builds a small org chart, binds it to a Telerik diagram and, on each button click, rebuilds
 * every shape's connectors and lays the chart out again as a tip-over tree. PrepareAndLayout must
 * fill the connector table before EnsureConnectors reads it. It then adds one more connector per
 * shape, swaps in a tip-over router and runs the tree layout with connection auto-update
 * suppressed, then updates each connection once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Diagrams;
using Telerik.Windows.Diagrams.Core;

namespace WpfApplication1
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Connector templates per layout type; only TipOverTree is filled, and the field is null
        /// until PopulateConnectorCollections runs.
        /// </summary>
        private Dictionary<TreeLayoutType, List<ConnectorDescription>> layoutTypeBasedConnectors;

        public MainWindow()
        {
            InitializeComponent();

            diagram.RouteConnections = true;
            diagram.RoutingService.Router = new OrgTreeRouter() {TreeLayoutType = TreeLayoutType.RadialTree};
            BindGraphSource();
        }


        private void PopulateConnectorCollections()
        {
            // Recreated on every call, so repeated clicks rebuild the table instead of Add
            // throwing on a duplicate key.
            layoutTypeBasedConnectors = new Dictionary<TreeLayoutType, List<ConnectorDescription>>();


            var treeLeft = new ConnectorDescription("Left", new Point(0, 0.5), 0, 0, Visibility.Collapsed);

            var treeTop = new ConnectorDescription("Top", new Point(0.5, 0), 0, 0, Visibility.Collapsed);
            // Offset (0.5, 1) is the bottom centre of the shape; of the four templates only this
            // one starts visible.
            var treeBottom = new ConnectorDescription("Bottom", new Point(0.5, 1), -4, 6,
                Visibility.Visible);
            var treeLeftBottom = new ConnectorDescription("TreeLeftBottom", new Point(0.15, 1), -4, 6,
                Visibility.Collapsed);

            layoutTypeBasedConnectors.Add(TreeLayoutType.TipOverTree,
                new List<ConnectorDescription>() {treeTop, treeBottom, treeLeftBottom, treeLeft });
        }


        private void EnsureConnectors()
        {
            diagram.Shapes.ForEach(delegate(IShape shape)
            {
                // Clearing first drops connectors from earlier clicks, so each shape holds just
                // these four until PrepareShapesForTipOverTreeRouting adds a fifth.
                shape.Connectors.Clear();
                foreach (var cd in layoutTypeBasedConnectors[TreeLayoutType.TipOverTree])
                {
                    RadDiagramConnector connector = new RadDiagramConnector()
                    {
                        Offset = cd.Offset,
                        Name = cd.Name,
                        Visibility = cd.Visibility
                    };


                    Canvas.SetLeft(connector, cd.CanvasLeft);
                    Canvas.SetTop(connector, cd.CanvasTop);

                    shape.Connectors.Add(connector);
                }
            });

            // Link targets, which in the bound graph are every node except the CEO, show only
            // TreeLeftBottom; the root keeps Bottom visible.
            var shapesWithIncomingLinks = diagram.Shapes.Where(x => x.IncomingLinks.Any()).ToList();

            shapesWithIncomingLinks.ForEach(delegate(IShape y)
            {
                y.Connectors.ForEach((con) => (con as RadDiagramConnector).Visibility =
                    con.Name == "TreeLeftBottom" ? Visibility.Visible : Visibility.Collapsed);
            });
        }

        private void BindGraphSource()
        {
            var source = new GraphSource();

            OrgItem root = new OrgItem() {Label = "CEO"};
            source.AddNode(root);

            // Two managers under the CEO, each with three team leads: 1 + 2 + 6 = 9 nodes and 8
            // links.
            for (int i = 0; i < 2; i++)
            {
                OrgItem department = new OrgItem() {Label = "Manager " + i};
                source.AddNode(department);
                source.AddLink(new OrgLink(root, department));

                for (int j = 0; j < 3; j++)
                {
                    var teamLead = new OrgItem() {Label = "Team LEad" + i + "." + j};
                    source.AddNode(teamLead);
                    source.AddLink(new OrgLink(department, teamLead));
                }
            }

            diagram.GraphSource = source;
        }

        private void PrepareShapesForTipOverTreeRouting()
        {
            foreach (IShape shape in diagram.Shapes)
            {
                // Adds a further connector at (0.2, 1) to every shape, after EnsureConnectors has
                // cleared and refilled their connectors.
                shape.Connectors.Add(new RadDiagramConnector()
                {
                    Offset = new Point(0.2, 1),
                    Name = "aa" + DateTime.Now.Millisecond
                });
            }
        }


        private void PrepareAndLayout()
        {
            PopulateConnectorCollections();
            EnsureConnectors();
            PrepareShapesForTipOverTreeRouting();
            TreeLayoutSettings settings =
                new TreeLayoutSettings()
                {
                    TreeLayoutType = TreeLayoutType.TipOverTree,
                    VerticalDistance = 100,
                    UnderneathHorizontalOffset = 50,
                    UnderneathVerticalTopOffset = 50,
                    UnderneathVerticalSeparation = 60
                };
            // Shapes[0] becomes the tree root; the CEO was the first node added to the graph
            // source.
            settings.Roots.Add(diagram.Shapes[0]);


            // Replaces the radial-tree router set in the constructor, so routing uses the same
            // layout type as the layout settings.
            diagram.RoutingService.Router = new OrgTreeRouter()
            {
                TreeLayoutType = TreeLayoutType.TipOverTree,
                ConnectionOuterSpacing = 20
            };
            // Auto-update stays off while the layout moves the shapes and is switched back on
            // afterwards, then each connection is updated once; the cast expects every connection
            // to be a RadDiagramConnection.
            diagram.Connections.ForEach(x => RadDiagramConnection.SetIsAutoUpdateSuppressed((RadDiagramConnection)x, true));
            diagram.Layout(LayoutType.Tree, settings);
            diagram.Connections.ForEach(x => RadDiagramConnection.SetIsAutoUpdateSuppressed((RadDiagramConnection)x, false));
            diagram.Connections.ForEach(x => x.Update(false));
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            PrepareAndLayout();
        }
    }
}
