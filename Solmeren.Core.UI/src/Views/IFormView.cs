/*
 * Base view contract exposing a Guid Id and Close.
 */
using System;

namespace Solmeren.Core.UI.Views
{
    public interface IFormView: IView
    {
        Guid Id { get; }

        void Close();
    }
}
