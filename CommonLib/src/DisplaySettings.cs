/*
 * Holds display options, defaulting to the row filter view with the logo toolbar shown; Theme is
 * left unset.
 */
namespace CommonLib
{
    public class DisplaySettings
    {
        public FiltersDisplayView FilterView;
        public bool ShowLogoToolbar;
        public ASNThemes Theme;

        public DisplaySettings()
        {
            FilterView = FiltersDisplayView.Row;
            ShowLogoToolbar = true;
        }
    }
}
