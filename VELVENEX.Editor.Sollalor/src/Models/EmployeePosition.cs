using System;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Models
{
    /// <summary>
    /// Klasa pomocnicza zawierająca informacje na temat pracownika i stanowiska
    /// </summary>
    public class BasicEmployeePosition
    {
        /// <summary>
        /// Typ stanowiska
        /// </summary>
        public PositionType PositionType { get; set; }

        /// <summary>
        /// Imię pracownika
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Nazwisko pracownika
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// Login pracownika
        /// </summary>
        public string Login { get; set; }

        public Role Role { get; set; }
        /// <summary>
        /// Symbol pracownika
        /// </summary>
        public string EmployeeSymbol { get; set; }
        /// <summary>
        /// Hasło pracownika
        /// </summary>
        public string Password { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// Symbol stanowiska
        /// </summary>
        public string PositionSymbol { get; set; }
        /// <summary>
        /// Nazwa stanowiska
        /// </summary>
        public string PositionName { get; set; }

        /// <summary>
        /// string.Format writes null names as empty text, so with both names missing this returns a
        /// single space.
        /// </summary>
        public string DisplayName { get{ return string.Format("{0} {1}", FirstName, LastName);  } }

        /// <summary>
        /// Id użytkownika
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// TreeElement is not checked by either validation method.
        /// </summary>
        public TreeElementPreview TreeElement { get; set; }

        #region Methods
        /// <summary>
        /// The checks use &amp;= rather than &amp;&amp;, so every check runs even after one has
        /// failed. PositionType, UserID, TreeElement and IsActive are not checked.
        /// </summary>
        internal bool IsEmployeeValid()
        {
            bool result = true;

            result &= FirstName.IsNotNullOrEmpty();
            result &= LastName.IsNotNullOrEmpty();
            result &= Login.IsNotNullOrEmpty();

            result &= EmployeeSymbol.IsNotNullOrEmpty();
            result &= Password.IsNotNullOrEmpty();
            result &= Role.IsNotNull();

            return result;
        }

        /// <summary>
        /// The position is valid only if its name and symbol are filled in and the employee check
        /// passes too.
        /// </summary>
        internal bool IsEmployeeAndPositionValid()
        {
            bool result = true;

            result &= PositionName.IsNotNullOrEmpty();
            result &= PositionSymbol.IsNotNullOrEmpty();

            result &= IsEmployeeValid();

            return result;
        }
        #endregion Methods

        #region Constructor
        public BasicEmployeePosition()
        {
            // New positions start as active, not with the default value false.
            this.IsActive = true;
        }
        #endregion Constructor

    }

    /// <summary>
    /// Klasa pomocnicza zawierająca informacje na temat użytkownika 
    /// </summary>
    public class BasicEmployeeUser
    {
        /// <summary>
        /// Login użytkownika
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Imię użytkownika
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Nazwisko użytkownika
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// Symbol użytkownika
        /// </summary>
        public string Symbol { get; set; }


        /// <summary>
        /// Hasło użytkownika
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Rola użytkownika
        /// </summary>
        public Role Role { get; set; }

        public string DisplayName { get { return string.Format("{0} {1}", FirstName, LastName); } }

        public bool IsActive { get; set; }

        public BasicEmployeeUser()
        {
            // New users start as active, not with the default value false.
            this.IsActive = true;
        }
    }
}
