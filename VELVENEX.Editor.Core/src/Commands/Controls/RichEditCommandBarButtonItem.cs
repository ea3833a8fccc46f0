using System;
using DevExpress.Utils.Commands;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.Commands;
using VELVENEX.Editor.Core.Controls;
using Legislator.Editor;

namespace VELVENEX.Editor.Core.Commands.Controls
{
    /// <summary>
    /// Klasa obsługująca przycisku menu dla przycisków typu RichEditCommand.
    /// </summary>
	internal class RichEditCommandBarButtonItem : BarButtonItem
    {
        #region Pola i własności

        /// <summary>
        /// Pobiera typ polecenia.
        /// </summary>
        /// <value>
        /// Typ polecenia.
        /// </value>
        Type TypeOfCommand { get; }


        /// <summary>
        /// Pobiera identyfikator DevExpress polecenia.
        /// </summary>
        /// <value>
        /// Identyfikator polecenia.
        /// </value>
        RichEditCommandId CommandId { get; }

        /// <summary>
        /// Pobiera polecenie DevExpress.
        /// </summary>
        /// <value>
        /// Polecenia.
        /// </value>
        RichEditCommand Command { get; set; }

        /// <summary>
        /// Pobiera kontrolę edytora dokumentów.
        /// </summary>
        /// <value>
        /// Kontrolka edytora.
        /// </value>
        EditorControl Control { get; }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="RichEditCommandBarButtonItem"/>
        /// </summary>
        /// <param name="manager">Menedżer pasków menu.</param>
        /// <param name="caption">Opis przycisku.</param>
        /// <param name="control">Kontrolka edytora.</param>
        /// <param name="commandId">Identyfikator polecenia.</param>
        public RichEditCommandBarButtonItem(BarManager manager, string caption, EditorControl control, RichEditCommandId commandId) : base(manager, caption)
        {
            // Built-in command run through the editor by its identifier.
            this.CommandId = commandId;
            this.Control = control;
            this.ItemClick += (sender, e) =>
            {
                Control.ExecuteCommand(this.CommandId);
            };
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="RichEditCommandBarButtonItem"/>
        /// </summary>
        /// <param name="manager">Menedżer pasków menu.</param>
        /// <param name="caption">Opis przycisku.</param>
        /// <param name="control">Kontrolka edytora.</param>
        /// <param name="typeofCommand">Typ polecenia.</param>
        public RichEditCommandBarButtonItem(BarManager manager, string caption, EditorControl control, Type typeofCommand) : base(manager, caption)
        {
            this.Control = control;
            TypeOfCommand = typeofCommand;
            ItemClick += (sender, e) =>
            {
                // A new command instance is created on each click; the type needs a constructor
                // that takes the editor control, and a type that is not a RichEditCommand gives
                // null here.
                Command = (Activator.CreateInstance(TypeOfCommand, new object[] { Control })) as RichEditCommand;
                if(Command.CanExecute()) Command.Execute();
            };
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="RichEditCommandBarButtonItem"/>
        /// </summary>
        /// <param name="manager">Menedżer pasków menu.</param>
        /// <param name="caption">Opis przycisku.</param>
        /// <param name="command">Polecenie.</param>
        public RichEditCommandBarButtonItem(BarManager manager, string caption,RichEditCommand command) : base(manager, caption)
        {
            // The same command instance is reused on every click; Control is not set by this
            // constructor.
            this.Command = command;
            ItemClick += (sender, e) =>
            {
                if (Command.CanExecute()) Command.Execute();
            };
        }

        #endregion
    }
}
