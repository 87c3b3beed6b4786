using Melrorix.StartUp.Models;

namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Carries the filter template node that was selected, so receivers need no lookup of their
    /// own.
    /// </summary>
    public class FilterTemplateTreeSelectedMessage : IMessage
    {
        public FilterTemplateTreeSelectedMessage(FilterTemplateNode template)
        {
            Template = template;
        }

        public FilterTemplateNode Template { get; set; }
    }
}
