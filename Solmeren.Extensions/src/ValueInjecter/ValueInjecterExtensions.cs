using System.Linq;

namespace Solmeren.Extensions.ValueInjecter
{
    /// <summary>
    /// Copies property values between objects of different types by property name.
    /// </summary>
    public static class ValueInjecterExtensions
    {
        /// <summary>
        /// Copies every readable property of source to the writable property of target that has the
        /// same name and an assignable type. Other properties of target stay as they are.
        /// </summary>
        public static T InjectFrom<T>(this T target, object source)
        {
            if (target == null || source == null)
                return target;

            var sourceProperties = source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0);
            foreach (var sourceProperty in sourceProperties)
            {
                var targetProperty = target.GetType().GetProperty(sourceProperty.Name);
                if (targetProperty == null || !targetProperty.CanWrite || targetProperty.GetIndexParameters().Length != 0)
                    continue;
                if (!targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    continue;
                targetProperty.SetValue(target, sourceProperty.GetValue(source, null), null);
            }
            return target;
        }
    }
}
