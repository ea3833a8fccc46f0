namespace VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Тип единицы структуры
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationalStructureElementType", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common")]
    public enum OrganizationalStructureElementType : int {
        
        /// <summary>
        /// Управление
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Office = 0,
        
        /// <summary>
        /// Структурное подразделение
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Management = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cells = 2,
        
        /// <summary>
        /// Совет
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cousel = 3,
        
        /// <summary>
        /// Группа структурное подразделений
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Units = 4,
        
        /// <summary>
        /// Внешняя группа
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        External = 5,
        
        /// <summary>
        /// Организации
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Institutions = 6,
        
        /// <summary>
        /// Одиночная группа
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Single = 7,
        
        /// <summary>
        /// Комиссии
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Commissions = 8,
        
        /// <summary>
        /// Объединения
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unions = 9,
        
        /// <summary>
        /// Советы
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilBodies = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Committee = 11,
        
        /// <summary>
        /// Должностное лицо
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cell = 100,
        
        /// <summary>
        /// Должность
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Position = 101,
        
        /// <summary>
        /// Персона
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Person = 102,
        
        /// <summary>
        /// Совет
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Council = 103,
        
        /// <summary>
        /// Структурное подразделение
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unit = 104,
        
        /// <summary>
        /// Организация
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Institution = 105,
        
        /// <summary>
        /// Коллегия
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Board = 106,
        
        /// <summary>
        /// Комиссия
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Commission = 107,
        
        /// <summary>
        /// Объединение
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Union = 108,
        
        /// <summary>
        /// Совет
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CouncilBody = 109,
        
        /// <summary>
        /// Член совета
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Councillor = 110,
    }
}
