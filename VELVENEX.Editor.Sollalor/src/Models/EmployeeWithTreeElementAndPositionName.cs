/*
 * Pairs a service Employee with the position name and tree element it belongs to. The twelve
 * Employee fields are copied into this object by the constructor and the Employee setter, and
 * copied out again by the Employee getter. Position and TreeElement live only here and never pass
 * through the Employee property.
 */
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Models
{
    public class EmployeeWithTreeElementAndPositionName : Employee
    {
        public string Position { get; set; }

        public TreeElementPreview TreeElement { get; set; }

        /// <summary>
        /// The getter builds a new plain Employee on each call from the twelve copied fields.
        /// Setting properties on the returned object therefore does not change this instance.
        /// </summary>
        public new Employee Employee
        {
            get
            {
                Employee employee = new Employee
                {
                    Comments = base.Comments,
                    Email = base.Email,
                    ExtensionData = base.ExtensionData,
                    Fax = base.Fax,
                    FirstName = base.FirstName,
                    Id = base.Id,
                    IsHeadOfUnit = base.IsHeadOfUnit,
                    LastName = base.LastName,
                    PersonId = base.PersonId,
                    Phone = base.Phone,
                    RoomNumber = base.RoomNumber,
                    Symbol = base.Symbol
                };
                return employee;
            }
            // Overwrites the twelve Employee fields from value and leaves Position and TreeElement
            // as they were. A null value throws NullReferenceException.
            set
            {
                this.Comments = value.Comments;
                this.Email = value.Email;
                this.ExtensionData = value.ExtensionData;
                this.Fax = value.Fax;
                this.FirstName = value.FirstName;
                this.Id = value.Id;
                this.IsHeadOfUnit = value.IsHeadOfUnit;
                this.LastName = value.LastName;
                this.PersonId = value.PersonId;
                this.Phone = value.Phone;
                this.RoomNumber = value.RoomNumber;
                this.Symbol = value.Symbol;
            }
        }

        /// <summary>
        /// The employee argument is copied field by field and not stored, so later changes to it
        /// are not seen here. A null employee throws NullReferenceException.
        /// </summary>
        public EmployeeWithTreeElementAndPositionName( Employee employee, TreeElementPreview treeElement, string position)
        {
            this.Comments = employee.Comments;
            this.Email = employee.Email;
            this.ExtensionData = employee.ExtensionData;
            this.Fax = employee.Fax;
            this.FirstName = employee.FirstName;
            this.Id = employee.Id;
            this.IsHeadOfUnit = employee.IsHeadOfUnit;
            this.LastName = employee.LastName;
            this.PersonId = employee.PersonId;
            this.Phone = employee.Phone;
            this.RoomNumber = employee.RoomNumber;
            this.Symbol = employee.Symbol;

            this.Position = position;
            this.TreeElement = treeElement;
        }
    }
}
