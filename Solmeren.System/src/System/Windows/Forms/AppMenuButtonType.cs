/*
 * Distinguishes two kinds of app menu button: a plain push button or a checkable one.
 */
namespace System.Windows.Forms
{
    public enum AppMenuButtonType
    {
        Button,

        Check
    }
}
