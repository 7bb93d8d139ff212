/*
 * Sort orders for templates; each value's Description holds a resource key for its display text.
 */
namespace Toc.Project.AddIn.ViewModel
{
    using System.ComponentModel;

    enum OrderByType
    {
        [Description("NcConfig.Tocs.TempleteOrderby.Default")]
        Default,
        [Description("NcConfig.Tocs.TempleteOrderby.Ascend")]
        Ascend,
        [Description("NcConfig.Tocs.TempleteOrderby.Descend")]
        Descend
    }
}
