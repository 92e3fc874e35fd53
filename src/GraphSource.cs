/*
 * Observable diagram graph source of OrgItem nodes joined by OrgLink links.
 */
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;

namespace WpfApplication1
{
    public class GraphSource : ObservableGraphSourceBase<OrgItem, OrgLink>
    {
    }
}
