using System;
using Solmeren.Common;
using Solmeren.Core.RepositoryFramework;

namespace Solmeren.Core.DataTransferObjects
{
    /// <summary>
    /// Classe para uso de criacao das Mensagens (Mapping) entre Web Service
    /// </summary>
    /// <typeparam name="T"> Tipo da Entidade </typeparam>
    [System.Runtime.Serialization.DataContract()]
    public abstract class BaseDTO<T> where T : XPRepositoryObject<T>
    {
        public BaseDTO()
        { }

        /// <summary>
        /// Converter DTO para Entity
        /// </summary>
        /// <param name="entity"></param>
        public void ToEntity(T entity)
        {
            // Copies by property name; DTO properties with no matching entity property are
            // skipped.
            foreach (var field in this.GetType().GetProperties())
            {
                // A failure on one property is logged and the rest are still copied, so the entity
                // may be left partly updated.
                try
                {
                    var prop = entity.GetType().GetProperty(field.Name);
                    if (prop == null)
                        continue;
                    prop.SetValue(entity, field.GetValue(this, null), null);
                }
                catch (Exception e)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, e);
                }
            }
        }

        /// <summary>
        /// Converter Entity para DTO
        /// </summary>
        /// <param name="entity"></param>
        public void FromEntity(T entity)
        {
            foreach (var field in this.GetType().GetProperties())
            {
                try
                {
                    // Same name match in reverse; each failing property is logged and leaves that
                    // DTO property unchanged.
                    var prop = entity.GetType().GetProperty(field.Name);
                    if (prop == null)
                        continue;
                    
                    field.SetValue(this, prop.GetValue(entity, null), null);
                }
                catch (Exception e)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, e);
                }
            }
        }
    }
}
