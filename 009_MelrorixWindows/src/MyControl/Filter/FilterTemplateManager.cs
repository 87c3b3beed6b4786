/*
 * Holds saved filter setups: a config lists named templates, and each template lists conditions
 * made of a search type, field description, search sign and content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    public class FilterTemplateConfig : ICloneable
    {
        public static readonly string VERSION = "6.7";

        public string Version { get; set; }

        public FilterTemplateConfig()
        {
            // A new config starts with an empty template list rather than null.
            Templates = new List<FilterTemplateElement>();
            
        }

        public List<FilterTemplateElement> Templates { get; set; }

        public object Clone()
        {
            // ToList makes a new list that shares the same template objects, and the clone's
            // Version is left unset.
            return new FilterTemplateConfig { Templates = this.Templates.ToList() };
        }
    }

    public class FilterTemplateElement
    {
        public FilterTemplateElement()
        {
            // Starts each template with an empty condition list.
            Conditions = new List<FilterConditionElement>();
        }

        public string Name { get; set; }

        public List<FilterConditionElement> Conditions { get; set; }
    }

    public class FilterConditionElement
    {
        public EMAdvanceSearchType SearchType { get; set; }

        public string FieldDescription { get; set; }

        public string SearchSign { get; set; }

        public string Content { get; set; }
    }
}
