namespace Solmeren.WindowsForms.Splash.Common
{
    /// <summary>
    /// Colour scheme of the splash screen.
    /// </summary>
    public enum MetroSplashTheme
    {
        Light,
        Green,
        Sea,
        VioletLight,
        Blue,
        Violet,
        Dark,
        Gray
    }

    /// <summary>
    /// Colouring of the program logo on the splash screen.
    /// </summary>
    public enum LogoColorType
    {
        Orginal,
        White,
        GrayScale,
        Black,
        TeamColor
    }
}
