/*
 * Hierarchical node view model whose ToString returns its Label, such as "CEO".
 */
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;

namespace WpfApplication1
{
    public class OrgItem : HierarchicalNodeViewModel
    {
        public string Label { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }
}
