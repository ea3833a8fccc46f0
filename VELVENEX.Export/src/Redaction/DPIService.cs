namespace VELVENEX.Export.Redaction
{
    using System.Drawing;

    /// <summary>
    /// Klasa opisuje obsługę DPI
    /// </summary>
    public class DPIService
    {
        ///<summary>
        ///Method to get the DPI of the user.
        ///This can be useful to choose the best scale for the visual design.
        ///</summary>
        public static float GetUserDPI()
        {
            float userDpi = 0f;
            // A null window handle gives a Graphics for the whole screen, so this returns the
            // horizontal DPI of the primary display.
            using (var graphicsObject = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                userDpi = graphicsObject.DpiX;
            }

            return userDpi;
        }
    }
}
