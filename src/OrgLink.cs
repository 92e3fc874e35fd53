/*
 * Link view model from a source OrgItem to a target OrgItem; its ToString returns an empty string.
 */
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;

namespace WpfApplication1
{
    public class OrgLink: LinkViewModelBase<OrgItem>
    {
        public OrgLink(OrgItem source, OrgItem target) : base(source, target)
        {
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
