namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.Drawing;

    /// <summary>
    /// A row of the users' colour legend of a document edited in tracking-changes mode.
    /// </summary>
    public class UserTrackingChangeColor
    {
        public string Author { get; set; }

        public string ColorName { get; set; }

        public Color GetColor()
        {
            return UserTrackingChange.ParseColor(ColorName);
        }
    }
}
