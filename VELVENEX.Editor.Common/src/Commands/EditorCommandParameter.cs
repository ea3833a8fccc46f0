/*
 * Immutable pairing of a parameter id with an untyped value. The setters are private, so both are
 * fixed by the public constructor.
 */
namespace VELVENEX.Editor.Common.Commands
{
    public sealed class EditorCommandParameter
    {
        public EditorCommandParameterId Id { get; private set; }
        public object Value { get; private set; }

        private EditorCommandParameter() { }

        public EditorCommandParameter(EditorCommandParameterId id, object value)
        {
            Id = id;
            Value = value;
        }
    }
}
