/*
 * Contract for a disposable editor command bound to one EditorControl: it is identified by an
 * EditorCommandId, run with parameters and exposes a Result.
 */
using VELVENEX.Editor.Common.Commands;
using System;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.Core.Commands
{
    public interface IEditorCommand : IDisposable
    {
        void Execute(params EditorCommandParameter[] parameters);

        EditorControl Control { get; }
        
        EditorCommandId Id { get; }
        
        object Result { get; }
    }
}
