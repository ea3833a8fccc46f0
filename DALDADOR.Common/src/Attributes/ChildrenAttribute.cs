/*
 * Custom attribute, usable on any target, that holds a list of organizational structure element
 * types given as constructor arguments and exposes them read-only through Elements.
 */
namespace DALDADOR.Common.Attributes
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Dziecko w strukturze organizacyjnej
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ChildrenAttribute : System.Attribute
    {
        private List<OrganizationalStructureElementType> elements;

        public IEnumerable<OrganizationalStructureElementType> Elements
        {
            get
            {
                return this.elements;
            }
        }

        /// <summary>
        /// The params values are copied into a new list, so later changes to the passed array do
        /// not show in Elements.
        /// </summary>
        public ChildrenAttribute(params OrganizationalStructureElementType[] args)
        {
            this.elements = new List<OrganizationalStructureElementType>();
            this.elements.AddRange(args);
        }
    }
}
