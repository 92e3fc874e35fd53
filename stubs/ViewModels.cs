// Stand-in for the diagram control library's view models: the graph source that RadDiagram builds
// its shapes and connections from.
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    internal interface IGraphSource
    {
        IEnumerable Items { get; }
        IEnumerable<ILink> Links { get; }
    }

    internal interface ILink
    {
        object Source { get; }
        object Target { get; }
    }

    /// <summary>
    /// Holds the nodes and links in the order in which they were added.
    /// </summary>
    public class ObservableGraphSourceBase<TNode, TLink> : IGraphSource where TLink : LinkViewModelBase<TNode>
    {
        private readonly List<TNode> items = new List<TNode>();
        private readonly List<ILink> links = new List<ILink>();

        IEnumerable IGraphSource.Items => items;
        IEnumerable<ILink> IGraphSource.Links => links;

        public void AddNode(TNode node)
        {
            items.Add(node);
        }

        public void AddLink(TLink link)
        {
            links.Add(link);
        }
    }

    public class HierarchicalNodeViewModel
    {
    }

    public class LinkViewModelBase<T> : ILink
    {
        private readonly T source;
        private readonly T target;

        public LinkViewModelBase(T source, T target)
        {
            this.source = source;
            this.target = target;
        }

        object ILink.Source => source;
        object ILink.Target => target;
    }
}
