// Stand-in for DevExpress (written for this project): service contracts of DevExpress.Services, IConvertToInt of DevExpress.Utils, assembly attributes.
using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DevExpress.XtraGrid")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DevExpress.XtraBars")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DevExpress.XtraRichEdit")]

namespace DevExpress.Services
{
    /// <summary>Handles the keys an editor receives.</summary>
    public interface IKeyboardHandlerService
    {
        void OnKeyDown(KeyEventArgs e);
        void OnKeyUp(KeyEventArgs e);
        void OnKeyPress(KeyPressEventArgs e);
    }

    /// <summary>Passes keys on to another keyboard service; derived services override what they handle themselves.</summary>
    public class KeyboardHandlerServiceWrapper : IKeyboardHandlerService
    {
        public KeyboardHandlerServiceWrapper(IKeyboardHandlerService service) { Service = service; }
        public IKeyboardHandlerService Service { get; }
        public virtual void OnKeyDown(KeyEventArgs e) => Service?.OnKeyDown(e);
        public virtual void OnKeyUp(KeyEventArgs e) => Service?.OnKeyUp(e);
        public virtual void OnKeyPress(KeyPressEventArgs e) => Service?.OnKeyPress(e);
    }

}

namespace DevExpress.Utils
{
    /// <summary>An index type that converts to its int value.</summary>
    public interface IConvertToInt<T>
    {
        int ToInt();
    }
}
