/*
 * Contract for disposable editor commands that are bound to an EditorForm, identified by an id and
 * run with untyped parameters.
 */
using System;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.UI.Commands
{
    public interface IDocumentCommand : IDisposable
    {
        void Execute(params object[] parameters);
        EditorForm Form { get; }
        DocumentCommandId Id{get;}
    }
}
