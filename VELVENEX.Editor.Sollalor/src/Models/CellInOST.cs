using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System.Collections.Generic;

namespace VELVENEX.Editor.Sollalor.Models
{
    public class CellInOST
    {
        /// <summary>
        /// Cell, Employees and InternalCells start as empty objects, while Manager and ViceManager
        /// start as null. The setters accept null, so readers cannot count on any of them being
        /// set.
        /// </summary>
        private Cell _cell = new Cell();
        private BasicEmployeePosition _manager = null;
        private BasicEmployeePosition _viceManager = null;
        private List<BasicEmployeeUser> _employees = new List<BasicEmployeeUser>();
        private List<Cell> _internalCells = new List<Cell>();
        /// <summary>
        /// Podstawowe informacje o komórce
        /// </summary>
        public Cell Cell
        {
            get { return this._cell; }
            set { this._cell = value; }
        }

        /// <summary>
        /// Osoba zajmująca stanowisko Kierownika
        /// </summary>
        public BasicEmployeePosition Manager
        {
            get { return this._manager; }
            set { this._manager = value; }
        }

        /// <summary>
        /// Osoba zajmująca stanowisko Zastępcy Kierownika
        /// </summary>
        public BasicEmployeePosition ViceManager
        {
            get { return this._viceManager; }
            set { this._viceManager = value; }
        }

        /// <summary>
        /// Lista pracowników, których wybrano do utworzenia
        /// </summary>
        public List<BasicEmployeeUser> Employees
        {
            // The live list is returned, not a copy, so adding to it changes this cell.
            get { return this._employees; }
            set { this._employees = value; }
        }

        /// <summary>
        /// Lista komórek wewnętrznych
        /// </summary>
        public List<Cell> InternalCells
        {
            get { return this._internalCells; }
            set { this._internalCells = value; }
        }
    }
}
