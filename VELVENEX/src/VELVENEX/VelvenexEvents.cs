using DevExpress.XtraBars;
using VELVENEX.Project.Zipx;
using System;
using System.Windows.Forms;

namespace VELVENEX
{

    /// <summary>
    /// <para> Argumenty zdarzenia związane z kliknięciem <see cref="BarButtonItem"/>'a</para>
    /// </summary>
    public class BarButtonItemEventArgs : EventArgs
    {

        /// <summary>
        /// KOntrolka, która wywołała zdarzenie
        /// </summary>
        public BarButtonItem Button { get; private set; }

        /// <summary>
        /// Tworzy nową instancję obiektu z przekazaniem utworzonej kontrolki
        /// </summary>
        /// <param name="button"></param>
        public BarButtonItemEventArgs(BarButtonItem button)
        {
            // The button is fixed at construction; handlers can read it but not replace it.
            Button = button;
        }
    }

    /// <summary>
    /// Argumenty zdarzenia zwiazane z projektem
    /// </summary>
    public class ProjectEventArgs : EventArgs
    {
        /// <summary>
        /// <para>Pobiera obiekt projektu, którego dotyczy zdarzenie</para>
        /// </summary>
        public ProjectFile ProjectObj { get; private set; }

        /// <summary>
        /// <para>Pobiera nazwę pliku projektu, którego dotyczy zdarzenie</para>
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// <para>Określa, czy przekazany projekt jest właśnie czyszczony, bo aplikacja jest zamykana</para>
        /// </summary>
        public bool ClearProject { get; private set; }
        /// <summary>
        /// Tworzy nową instancję obiektu z przekazaniem informaji potrzebnych do utworzenia zdarzenia
        /// </summary>
        /// <param name="project"></param>
        /// <param name="fileName"></param>
        /// <param name="clearProject"></param>
        public ProjectEventArgs(ProjectFile project, string fileName, bool clearProject)
        {
            // All three values are set once here and are read-only for handlers afterwards.
            ProjectObj = project;
            FileName = fileName;
            // True means the project is being cleared because the application is closing, so
            // handlers can skip work that only matters for an open project.
            ClearProject = clearProject;
        }
    }

    /// <summary>
    /// Argumenty zdarzenia okreslającego, czy aplikacja może być zamykana 
    /// oraz czy jest zamykana
    /// </summary>
    public class AppCloseStateEventArgs : EventArgs
    {
        /// <summary>
        /// Określa, czy aplikacja może być zamykana
        /// </summary>
        public bool CanClose { get; private set; }
        /// <summary>
        /// Określa, czy właśnie aplikacja jest zamykana
        /// </summary>
        public bool IsClosing { get; private set; }
        /// <summary>
        /// Tworzy nową instancję obiektu z przekazanymi danymi potrzebnymi do utworzenia zdarzenia
        /// </summary>
        /// <param name="canClose"></param>
        /// <param name="isClosing"></param>
        public AppCloseStateEventArgs(bool canClose, bool isClosing)
        {
            // Both flags are fixed at construction, so handlers can read the close state but
            // cannot veto it through these arguments.
            CanClose = canClose;
            IsClosing = isClosing;
        }
    }



    /// <summary>
    /// Argumenty zdarzenia związane z edytorem VELVENEX
    /// </summary>
    public class EditorElementClickArgs : EventArgs
    {
        /// <summary>
        /// Pobiera lub ustawia aktualnie wybrany element HTML
        /// </summary>
        public HtmlElement CurrentElement { get; set; }
        /// <summary>
        /// Pobiera lub ustawia nazwę aktualnie wybranego stylu
        /// </summary>
        public string ClassName { get; set; }
        /// <summary>
        /// Pobiera lub ustawia nazwę wewnętrzną aktualnie wybranego stylu
        /// </summary>
        public string InternalClassName { get; set; }

        /// <summary>
        /// Pobiera lub ustawia nazwę aktualnie wybranego elementu HTML
        /// </summary>
        public string TagName { get; set; }

        /// <summary>
        /// The protected parameterless constructor lets derived argument types fill the properties
        /// through their public setters.
        /// </summary>
        protected EditorElementClickArgs()
        {
        }

        /// <summary>
        /// All four properties stay settable afterwards, so a handler can change the selection it
        /// reports back.
        /// </summary>
        public EditorElementClickArgs(HtmlElement e, string className, string internalClassName, string tagName)
        {
            ClassName = className;
            CurrentElement = e;
            InternalClassName = internalClassName;
            TagName = tagName;
        }



    }


    /// <summary>
    /// Argumenty zmiany wybranego elementu w VELVENEX
    /// </summary>
    public class EditorElementChangeArgs : EditorElementClickArgs
    {

        /// <summary>
        /// Pobiera lub ustawia poprzedni element HTML
        /// </summary>
        public HtmlElement PrevoiusElement { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wewnętrzną nazwę stylu sprzed zmiany
        /// </summary>
        public string PrevoiusInternalClassName { get; set; }
    }

}
